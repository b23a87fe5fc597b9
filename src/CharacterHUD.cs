using UnityEngine;

/// <summary>
/// Base of a body's HUD: a follow object over HUDPos holding an HP bar and damage text, made from
/// the HUDCtrl on the HUD root. Built on Start, so a HUD disabled before then (a tower preview)
/// shows nothing.
/// </summary>
public class CharacterHUD : MonoBehaviour {

    public Transform HUDPos;

    public bool isAddHUD = true;

    protected HUDCtrl hudCtrl;

    protected LifeBody mChar;

    protected FollowTarget followChar;

    protected Transform grid;

    protected UISlider HPBar;

    protected HUDText mText;

    protected bool isInit;

    protected bool isDisplayHP;

    void Start() {
        if (HUDRoot.go != null) {
            hudCtrl = HUDRoot.go.GetComponent<HUDCtrl>();
        }
        InitHUD();
    }

    void Update() {
        if (isInit) {
            ChangeHP();
        }
    }

    public virtual void InitHUD() {
        isInit = true;
    }

    public virtual void DisplayHP(bool isDisplay = true) {
        isDisplayHP = isDisplay;
    }

    protected virtual void ChangeHP() {
    }

    public virtual void ShowUnderAttackHUD(float atk) {
    }
}

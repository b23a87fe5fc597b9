using UnityEngine;

/// <summary>
/// The battle screen: the tower icon table, the tower choice tween, and the counts of enemies,
/// kills, EXP and copper of this battle.
/// </summary>
public class GUICtrl : MonoBehaviour {

    public static GUICtrl self;

    // Enemies sent this battle, raised for each spawn.
    public int enemyAmount;

    public int kills;

    // EXP earned this battle; added to the save on a win.
    public int EXP;

    // Copper picked up this battle.
    public int copper;

    public UITable tblTowerIcon;

    public UIButtonTween tweenSelectTower;

    // Shows "kills/enemyAmount".
    public UILabel labKills;

    public UILabel labEXP;

    public UILabel labCopper;

    void Awake() {
        self = this;
    }

    void Update() {
        labKills.text = kills + "/" + enemyAmount;
        labEXP.text = EXP.ToString();
        labCopper.text = copper.ToString();
    }

    public void EXPEvent(int exp) {
        EXP += exp;
    }

    public void KillEnemyEvent() {
        kills++;
    }

    public void CopperEvent(int count) {
        copper += count;
    }
}

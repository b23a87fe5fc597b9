using UnityEngine;

/// <summary>
/// A HUD Text object that shows the damage numbers of a body.
/// </summary>
public class TxtHUD : MonoBehaviour {

    public HUDText mText {
        get { return GetComponent<HUDText>(); }
    }
}

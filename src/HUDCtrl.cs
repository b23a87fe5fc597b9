using UnityEngine;

/// <summary>
/// Sits on the HUD root and makes the HUD pieces of the bodies from its prefabs.
/// </summary>
public class HUDCtrl : MonoBehaviour {

    public FollowTarget followPre;

    public UISlider HPBarPre;

    public TxtHUD txtHUDPre;

    public FollowTarget AddFollow() {
        return KMTools.AddChild<FollowTarget>(gameObject, followPre);
    }

    public UISlider AddHPBar(GameObject parent) {
        return KMTools.AddChild<UISlider>(parent, HPBarPre);
    }

    public TxtHUD AddTxtHUD(GameObject parent) {
        return KMTools.AddChild<TxtHUD>(parent, txtHUDPre);
    }
}

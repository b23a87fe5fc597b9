/*
 * Clicking shows the character in UpgradeCtrl, whose singleton is fetched in Start.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UICharIcon : MonoBehaviour
{
    protected UpgradeCtrl ctrl;


    void Start()
    {
        if (ctrl == null)
        {
            ctrl = UpgradeCtrl.self;
        }
    }

    void OnClick()
    {
        ctrl.BtnUIChar();
    }

}

/*
 * Registers every assigned EXP, gold and copper label with MenuCtrl in Start, so its LateUpdate
 * can push counter changes to them.
 */
using UnityEngine;

public class MenuDelegateCtrl : MonoBehaviour {

    public MenuCtrl ctrl;

    public UILabEXP[] labsEXP;
    public UILabGold[] labsGold;
    public UILabCopper[] labsCopper;


    void Start()
    {
        foreach (var item in labsEXP)
            ctrl.AddDelegateEXPUpdate(item);
        foreach (var item in labsGold)
            ctrl.AddDelegateGoldUpdate(item);
        foreach (var item in labsCopper)
            ctrl.AddDelegateCopperUpdate(item);
    }
}

/*
 * Sells the current item by sending Drop, with PropsCtrl's current slot, to the first shop slot.
 */
using UnityEngine;

public class BtnSellProps : MonoBehaviour
{
    public BtnSellProps()
    {

    }
    void OnClick()
    {
        //到达商店格子中的第一个格子删除装备；
        var ctrl = PropsCtrl.self;
        ctrl.allShopSlot[0].SendMessage("Drop", ctrl.currentSlot);
    }
}

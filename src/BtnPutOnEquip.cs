/*
 * Equips the current slot's item by sending Drop, with that slot, to the equip slot that EquipCtrl
 * returns for the item's equip type.
 */
using UnityEngine;

public class BtnPutOnEquip : MonoBehaviour
{
    public BtnPutOnEquip()
    {

    }
    void OnClick()
    {
        var ctrl = PropsCtrl.self;
        var t = ctrl.currentSlot.props;
        var es = EquipCtrl.self.GetEquipSlot(t.GetComponent<Equip>().eType);
        es.SendMessage("Drop", ctrl.currentSlot);
    }
}

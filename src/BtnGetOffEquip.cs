/*
 * Takes off the equipment in PropsCtrl's current slot by sending Drop, with that slot, to the
 * first empty character slot. With no empty slot it only logs.
 */
using UnityEngine;

public class BtnGetOffEquip : MonoBehaviour {

    /// <summary>
    /// 卸下装备
    /// </summary>
	void OnClick ()
    {
        var ctrl = PropsCtrl.self;

        var es = ctrl.GetEmptyCharSlot();
        if (es != null)
        {
            es.SendMessage("Drop", ctrl.currentSlot);
        }
        else
        {
            Debug.Log("????");
        }
    }
}

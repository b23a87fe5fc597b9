/*
 * Starts a gold-paid upgrade of the current slot's equipment. With enough gold for its gold cost,
 * EquipUpgradeCtrl runs its slider with that amount; otherwise the in-app purchase tip opens.
 * Items without Equip are ignored.
 */
using UnityEngine;

public class BtnUpgradeUseGlod : MonoBehaviour
{

    public PropsCtrl ctrl
    {
        get { return PropsCtrl.self; }
    }

    public PropsSlot slot
    {
        get { return ctrl.currentSlot; }
    }
    void OnClick()
    {
        if (slot.props == null)
            return;


        var e = slot.props.GetComponent<Equip>();
        if (e != null)
        {
            if (GM.IsHasGold(e.eStat.upgradeCostByGlod))
            {
                EquipUpgradeCtrl.self.EnableSliderByGold(e.eStat.upgradeCostByGlod);
            }
            else
            {
                ctrl.ToIapTipPnl(true);
            }

        }
    }
}

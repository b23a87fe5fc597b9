/*
 * Starts a copper-paid upgrade of the equipment in PropsCtrl's current slot. If the player has the
 * item's copper cost, EquipUpgradeCtrl starts its slider with that cost; otherwise the in-app
 * purchase tip opens. Empty slots and items without Equip are ignored.
 */
using UnityEngine;

public class BtnUpgradeUseCopper : MonoBehaviour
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
            if (GM.IsHasCopper(e.eStat.upgradeCostByCopper))
            {
                EquipUpgradeCtrl.self.EnableSliderByCopper(e.eStat.upgradeCostByCopper);
            }
            else
            {
                PropsCtrl.self.ToIapTipPnl(true);
            }

        }
    }
}

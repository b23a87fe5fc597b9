/*
 * Confirms the purchase of the item in PropsCtrl's current slot. A shortfall opens the in-app
 * purchase tip panel. Otherwise BuyEvent places the item in the first empty character slot.
 */
using UnityEngine;

public class BtnBuyYes : MonoBehaviour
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
        // An item with any gold price is checked against gold only. Its coin price is ignored
        // here.
        if (slot.props.stat.price_gold > 0)
        {
            if (!GM.CanBuy(0, slot.props.stat.price_gold))
            {
                PropsCtrl.self.ToIapTipPnl(true);
            }
            else
            {
                BuyEvent();
            }
        }
        else
        {
            if (!GM.CanBuy(slot.props.stat.price_coin, 0))
            {
                PropsCtrl.self.ToIapTipPnl(true);
            }
            else
            {
                BuyEvent();
            }
        }
    }

    void BuyEvent()
    {
        // The free slot is fetched again here, so a bag that filled up after BtnBuy's check leads
        // to the bag-full panel.
        var ps = PropsCtrl.self.GetEmptyCharSlot();
        if (ps != null)
        {
            SoundCtrl.self.PlayAudio(ps.AudioDrop(slot.props));

            //save to model
            GM.BuyProp(slot.props.stat);

            var e = slot.props.GetComponent<Equip>();
            // Items with an Equip component are recreated through EquipCtrl at their level. Other
            // items go through PropsCtrl as goods.
            if (e != null)
            {
                EquipCtrl.self.CreateEquip(ps, slot.props.stat.strKey, slot.props.stat.level);
            }
            else
            {
                PropsCtrl.self.CreateGoods(ps, slot.props.stat.strKey);
            }
        }
        else
        {
            PropsCtrl.self.ToBagFullPnl(true);
        }
    }
}

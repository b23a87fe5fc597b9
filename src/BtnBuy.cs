/*
 * Handles the shop's buy button. It acts only when the selected slot holds an item and is a shop
 * slot. It checks that the player can pay the coin and gold prices, and it opens the confirm panel
 * only if a character slot is free.
 */
using UnityEngine;


/// <summary>
/// 购买装备按钮
/// </summary>
public class BtnBuy : MonoBehaviour
{
    public PropsCtrl ctrl
    {
        get { return PropsCtrl.self; }
    }

    public PropsSlot slot
    {
        get { return ctrl.currentSlot; }
    }

    public GameObject selectPanle;

	void OnClick ()
    {
        if (slot.props == null || slot.GetComponent<ShopSlot>() == null)
            return;
        if (!GM.CanBuy(slot.props.stat.price_coin, slot.props.stat.price_gold))
        {
            Debug.Log("我的：" + GM.copperCount + "金钱不够   copper" + slot.props.stat.price_coin + "gold:" + slot.props.stat.price_gold);
        }
        else
        {
            if (PropsCtrl.self.GetEmptyCharSlot() != null)
            {
                KMTools.SetActive(selectPanle, true);
            }
            else
            {
                Debug.Log("背包已满");
            }
        }
    }
}

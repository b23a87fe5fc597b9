using UnityEngine;

/// <summary>
/// The items screen: the bag, the store, the selected slot and the panels they open.
/// </summary>
public class PropsCtrl : MonoBehaviour {
    public enum StoreOrEquip { store, equip }

    public StoreOrEquip storeOrEquip;

    /// <summary>
    /// One prefab per item, named after its strKey, carrying an Equip (with its eType) or a Goods.
    /// The store offers them in this order.
    /// </summary>
    public Props[] propsPres;

    /// <summary>
    /// Bag slots: slot i shows entry i of the saved bag.
    /// </summary>
    public PropsSlot[] allCharSlot;
    public PropsSlot[] allShopSlot;

    public GameObject pnlIapTip;
    public GameObject pnlBagFull;

    public PropsSlot currentSlot;

    public static PropsCtrl self;

    void Awake() {
        self = this;
    }

    /// <summary>
    /// Fills the bag from the save (equipment at its level, goods with their count) and the store
    /// with every item, equipment at level 1.
    /// </summary>
    public void Init() {
        for (int i = 0; i < allCharSlot.Length; i++) {
            PropsSlot s = allCharSlot[i];
            s.index = i;
            s.Clear();
            string key = GM.bagPropsStrkey[i];
            if (string.IsNullOrEmpty(key)) continue;

            if (FindPre(key) is Equip) {
                EquipCtrl.self.AddEquip(s, key, GM.bagPropsLevelOrCount[i]);
            } else {
                AddGoods(s, key).gStat.quantity = GM.bagPropsLevelOrCount[i];
            }
        }

        for (int i = 0; i < propsPres.Length; i++) {
            PropsSlot s = allShopSlot[i];
            s.Clear();
            string key = propsPres[i].gameObject.name;
            if (propsPres[i] is Equip) {
                EquipCtrl.self.AddEquip(s, key, 1);
            } else {
                AddGoods(s, key);
            }
        }
    }

    /// <summary>
    /// The first free bag slot, or null when the bag is full.
    /// </summary>
    public PropsSlot GetEmptyCharSlot() {
        int i = GM.FindEmptyBagIndexOfBag();
        return i < 0 ? null : allCharSlot[i];
    }

    public void ToIapTipPnl(bool show) {
        KMTools.SetActive(pnlIapTip, show);
    }

    public void ToBagFullPnl(bool show) {
        KMTools.SetActive(pnlBagFull, show);
    }

    /// <summary>
    /// Bought goods come into the bag slot with the table's quantity and are saved.
    /// </summary>
    public void CreateGoods(PropsSlot slot, string strKey) {
        GM.AddPropInSlot(AddGoods(slot, strKey), slot.index);
        GM.SavePlayerData();
    }

    public Goods AddGoods(PropsSlot slot, string strKey) {
        Goods g = KMTools.AddChild<Goods>(slot.gameObject, (Goods)FindPre(strKey));
        g.gStat = GM.FindGoodsStat(strKey);
        slot.props = g;
        return g;
    }

    public Props FindPre(string strKey) {
        for (int i = 0; i < propsPres.Length; i++) {
            if (propsPres[i].gameObject.name == strKey) {
                return propsPres[i];
            }
        }
        return null;
    }
}

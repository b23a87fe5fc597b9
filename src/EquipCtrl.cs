using UnityEngine;

/// <summary>
/// The hero's equip slots, one per EquipType.
/// </summary>
public class EquipCtrl : MonoBehaviour {
    public EquipSlot[] allEquipSlot;

    public static EquipCtrl self;

    void Awake() {
        self = this;
    }

    /// <summary>
    /// Shows what the save says is worn.
    /// </summary>
    public void Init() {
        foreach (EquipSlot s in allEquipSlot) {
            s.Clear();
            StatEquip worn = GM.GetEquipped(s.eType);
            if (worn != null) {
                AddEquip(s, worn.strKey, worn.level);
            }
        }
    }

    public EquipSlot GetEquipSlot(EquipType type) {
        foreach (EquipSlot s in allEquipSlot) {
            if (s.eType == type) return s;
        }
        return null;
    }

    /// <summary>
    /// Bought equipment comes into the bag slot at this level and is saved.
    /// </summary>
    public void CreateEquip(PropsSlot slot, string strKey, int level) {
        GM.AddPropInSlot(AddEquip(slot, strKey, level), slot.index);
        GM.SavePlayerData();
    }

    public Equip AddEquip(PropsSlot slot, string strKey, int level) {
        Equip e = KMTools.AddChild<Equip>(slot.gameObject, (Equip)PropsCtrl.self.FindPre(strKey));
        e.eStat = GM.FindEquipStat(strKey, level);
        slot.props = e;
        return e;
    }
}

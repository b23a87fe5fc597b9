using UnityEngine;

/// <summary>
/// A bag slot: index is its entry in the saved bag. EquipSlot and ShopSlot extend it.
/// </summary>
public class PropsSlot : MonoBehaviour {
    public Props props;
    public int index;

    public AudioClip soundEquip;
    public AudioClip soundGoods;

    /// <summary>
    /// A plain PropsSlot is a bag slot.
    /// </summary>
    public bool isBag {
        get { return GetType() == typeof(PropsSlot); }
    }

    /// <summary>
    /// The sound of p dropping into this slot.
    /// </summary>
    public AudioClip AudioDrop(Props p) {
        return p.GetComponent<Equip>() != null ? soundEquip : soundGoods;
    }

    protected void OnClick() {
        PropsCtrl.self.currentSlot = this;
    }

    /// <summary>
    /// Taking off: the item worn in equip slot from comes into this empty bag slot.
    /// </summary>
    public virtual void Drop(PropsSlot from) {
        EquipSlot es = from as EquipSlot;
        if (es == null || es.props == null) return;

        Props p = es.props;
        es.props = null;
        GM.SetEquipped(es.eType);
        Put(p);
        GM.AddPropInSlot(p, index);
        GM.SavePlayerData();
    }

    public void Put(Props p) {
        props = p;
        p.transform.parent = transform;
        p.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Destroys the item shown here; the save is not touched.
    /// </summary>
    public void Clear() {
        if (props != null) Destroy(props.gameObject);
        props = null;
    }
}

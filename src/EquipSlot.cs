/// <summary>
/// Where the equipment of one EquipType is worn.
/// </summary>
public class EquipSlot : PropsSlot {
    public EquipType eType;

    /// <summary>
    /// Wearing: the equipment in bag slot from comes here; what was worn goes back into that bag
    /// slot.
    /// </summary>
    public override void Drop(PropsSlot from) {
        if (!from.isBag || from.props == null) return;

        Equip e = (Equip)from.props;
        Props worn = props;
        from.props = null;
        GM.DelPropInSlot(e, from.index);
        if (worn != null) {
            from.Put(worn);
            GM.AddPropInSlot(worn, from.index);
        }
        Put(e);
        GM.SetEquipped(eType, e.eStat);
        GM.SavePlayerData();
    }
}

/// <summary>
/// A store slot showing an item for sale. Dropping a bag item here sells it.
/// </summary>
public class ShopSlot : PropsSlot {
    public override void Drop(PropsSlot from) {
        if (!from.isBag || from.props == null) return;

        GM.SellProp(from.props, from.index);
        from.Clear();
        GM.SavePlayerData();
    }
}

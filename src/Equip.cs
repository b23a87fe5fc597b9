/// <summary>
/// A piece of equipment. eType is set on its prefab; eStat is stat seen as equipment stats, so an
/// upgrade written to eStat shows in stat too.
/// </summary>
public class Equip : Props {
    public EquipType eType;

    public StatEquip eStat {
        get { return (StatEquip)stat; }
        set { stat = value; }
    }
}

/// <summary>
/// A consumable item; gStat is stat seen as goods stats, with the quantity held.
/// </summary>
public class Goods : Props {
    public StatGoods gStat {
        get { return (StatGoods)stat; }
        set { stat = value; }
    }
}

/// <summary>
/// What every item in the bag or the store has: its key, level and prices.
/// </summary>
[System.Serializable]
public class StatProps {
    public string strKey;
    public int level;
    public int price_coin;
    public int price_gold;
}

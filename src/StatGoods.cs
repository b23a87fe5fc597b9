/// <summary>
/// Serializable StatProps record holding a quantity; Copy returns a memberwise clone.
/// </summary>
[System.Serializable]
public class StatGoods : StatProps {
    public int quantity;

    public StatGoods Copy() {
        return (StatGoods)MemberwiseClone();
    }
}

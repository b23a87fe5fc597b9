/// <summary>
/// Serializable StatProps record of numeric stats and two upgrade costs; Copy makes a memberwise
/// clone, and every field declared here is a value or string.
/// </summary>
[System.Serializable]
public class StatEquip : StatProps {
    public string Name;
    public int HP;
    public int MP;
    public int ATK;
    public int DEF;
    public float moveSpeed;
    public float hitRecover;
    public float force;
    public float MPRecover;
    public int upgradeCostByCopper;
    public int upgradeCostByGlod;

    public StatEquip Copy() {
        return (StatEquip)MemberwiseClone();
    }
}

/// <summary>
/// Serializable StatBase record of tower texts and numbers; Copy is declared new, so a
/// StatBase-typed reference gets the inherited Copy, not this one.
/// </summary>
[System.Serializable]
public class StatTower : StatBase {
    public string strKey;
    public string Name;
    public string Desc;
    public string descAttribute;
    public string ATKType;
    public int needEXP;
    public int needMP;
    public float coldTime;
    public float statTime;
    public float lookRange;

    public new StatTower Copy() {
        return (StatTower)MemberwiseClone();
    }
}

/// <summary>
/// Serializable StatBase record; Copy is declared new, so only a StatChar-typed reference gets this
/// memberwise clone.
/// </summary>
[System.Serializable]
public class StatChar : StatBase {
    public string Name;
    public string Desc;
    public int needEXP;
    public int MP;
    public float MPRecover;
    public float MPCycleTime;

    public new StatChar Copy() {
        return (StatChar)MemberwiseClone();
    }
}

/// <summary>
/// Serializable StatBase record of enemy numbers; Copy is declared new, so a call through a
/// StatBase-typed reference runs the inherited Copy instead.
/// </summary>
[System.Serializable]
public class StatEnemy : StatBase {
    public string strKey;
    public int EXP;
    public int copper;
    public int pctCopper;
    public int pctEXP;
    public int pctATK;
    public int pctDEF;
    public int pctHP;
    public int underAttackCount;
    public float lookRange;

    public new StatEnemy Copy() {
        return (StatEnemy)MemberwiseClone();
    }
}

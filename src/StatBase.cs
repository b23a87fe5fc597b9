/// <summary>
/// Stats shared by towers, enemies and the hero; LifeBody.baseStat and Projectile.baseStat hold
/// one of these.
/// </summary>
[System.Serializable]
public class StatBase {
    public int level;
    public int HP;
    public int maxHP;
    public int ATK;
    public int DEF;
    public float hitRecover;
    public float force;
    public float speedScale = 1;
    public float ATKInterval;
    public float ATKRange;
    public float moveSpeed;

    public float HPPercent {
        get { return (float)HP / maxHP; }
    }

    public StatBase Copy() {
        return (StatBase)MemberwiseClone();
    }
}

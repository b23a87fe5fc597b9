using UnityEngine;

/// <summary>
/// The hero: the enemies' default target. Its MP pays for towers and comes back by MPRecover
/// every MPCycleTime seconds; potions give back HP or MP.
/// </summary>
public class Char : LifeBody {

    public StatChar stat;

    // MP at the start of the battle; regeneration and potions stop there.
    protected int maxMP;

    /// <summary>
    /// s holds the hero's stats with the worn equipment already added; its HP counts as full.
    /// </summary>
    public void Init(StatChar s) {
        stat = s;
        baseStat = stat;
        stat.maxHP = stat.HP;
        maxMP = stat.MP;
        Init();
        InvokeRepeating("RecoverMP", stat.MPCycleTime, stat.MPCycleTime);
    }

    void RecoverMP() {
        AddMP((int)stat.MPRecover);
    }

    public void Recover(PotionType type, int recover) {
        if (type == PotionType.HP) {
            stat.HP += recover;
            if (stat.HP > stat.maxHP) {
                stat.HP = stat.maxHP;
            }
        } else {
            AddMP(recover);
        }
    }

    void AddMP(int mp) {
        stat.MP += mp;
        if (stat.MP > maxMP) {
            stat.MP = maxMP;
        }
    }
}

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

    void Update() {
        if (isInit) {
            UpdateState();
        }
    }

    /// <summary>
    /// The hero stands its ground: it hits the target in ATKRange every ATKInterval, and looks for
    /// another when the target is dead or out of range.
    /// </summary>
    protected override void UpdateState() {
        if (attackTarget == null || attackTarget.state == CharState.Death || !IsInATKRange()) {
            state = CharState.Idle;
            SearchTarget();
            return;
        }
        state = CharState.Attack;
        if (IsATKTime()) {
            paramTime = Time.time;
            Attack();
        }
    }

    protected override void Attack() {
        LookAtTarget(attackTarget.transform.position);
        attackTarget.UnderAttackByBody(this);
    }

    // The first live enemy in ATKRange, in spawn order.
    protected override LifeBody SearchTarget() {
        attackTarget = null;
        foreach (Enemy e in EnemyCtrl.self.enemys) {
            if (e.state != CharState.Death && IsInATKRange(e.gameObject)) {
                attackTarget = e;
                break;
            }
        }
        return attackTarget;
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

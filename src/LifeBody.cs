using UnityEngine;

/// <summary>
/// The fighting base of enemies, towers, toy robots and the hero: state, stats, target, range and
/// timing checks, taking hits and death.
/// </summary>
public class LifeBody : MonoBehaviour {

    // A new StatBase, as Unity's serializer would give, until a subclass's Init sets the real one.
    public StatBase baseStat = new StatBase();

    public int targetLM;

    public CharState state;

    public Projectile projectilePre;

    protected LifeBody attackTarget;

    protected CharAnimation charAnim;

    protected CharacterHUD charHUD;

    protected bool isInit;

    // Time of the last attack (or of the last stagger for enemies).
    protected float paramTime;

    protected float waitTime;

    void Awake() {
        charAnim = GetComponent<CharAnimation>();
        charHUD = GetComponent<CharacterHUD>();
    }

    protected virtual void Init() {
        state = CharState.Idle;
        isInit = true;
    }

    protected virtual void UpdateState() {
    }

    protected virtual void MoveToTarget() {
    }

    protected virtual void Attack() {
    }

    /// <summary>
    /// Marks the body dead, stops its updates and removes it after time seconds.
    /// </summary>
    protected virtual void Death(float time) {
        state = CharState.Death;
        isInit = false;
        Destroy(gameObject, time);
    }

    /// <summary>
    /// DEF is taken off the attack; every hit takes at least 1 HP.
    /// </summary>
    protected virtual void UnderAttack(int atk, float hitRecover) {
        int atkFinal = atk - baseStat.DEF;
        if (atkFinal < 1) {
            atkFinal = 1;
        }
        Hurt(atkFinal);
    }

    protected virtual void CancelInvokeEventByUnderAttack() {
    }

    protected virtual LifeBody SearchTarget() {
        return attackTarget;
    }

    /// <summary>
    /// Turns around the vertical axis only.
    /// </summary>
    protected virtual void LookAtTarget(Vector3 pos) {
        pos.y = transform.position.y;
        transform.LookAt(pos);
    }

    public virtual bool IsATKTime() {
        return Time.time >= baseStat.ATKInterval / baseStat.speedScale + paramTime;
    }

    public virtual void UnderAttackByPro(Projectile pro) {
        UnderAttack(pro.baseStat.ATK, pro.baseStat.hitRecover);
    }

    public virtual void UnderAttackByBody(LifeBody lb) {
        UnderAttack(lb.baseStat.ATK, lb.baseStat.hitRecover);
    }

    /// <summary>
    /// A heavy hit: DEF takes nothing off it, and it does not stagger.
    /// </summary>
    public void HighUnderAttack(int atk) {
        Hurt(atk);
    }

    void Hurt(int atkFinal) {
        baseStat.HP -= atkFinal;
        charHUD.ShowUnderAttackHUD(atkFinal);
        if (baseStat.HP <= 0 && state != CharState.Death) {
            Death(2f);
        }
    }

    protected bool IsInATKRange() {
        return IsInATKRange(attackTarget.gameObject);
    }

    // Distances are measured on the ground plane, so heights of bases and models do not count.
    protected bool IsInATKRange(GameObject go) {
        return FlatDistance(go) <= baseStat.ATKRange;
    }

    // Only towers ask this, and a tower's stats are a StatTower.
    protected bool IsInLookRange(GameObject go) {
        return FlatDistance(go) <= ((StatTower)baseStat).lookRange;
    }

    float FlatDistance(GameObject go) {
        Vector3 pos = go.transform.position;
        pos.y = transform.position.y;
        return Vector3.Distance(pos, transform.position);
    }

    protected bool IsTargetTime(float time) {
        return Time.time >= paramTime + time;
    }

    /// <summary>
    /// Fires projectilePre from firePos at the current target; the shot is kept under
    /// ProjectileCtrl so it lives on if the shooter dies.
    /// </summary>
    protected Projectile AddProjectile(GameObject firePos) {
        Projectile pro = KMTools.AddChild<Projectile>(firePos, projectilePre, false);
        pro.Init(this, attackTarget);
        pro.transform.parent = ProjectileCtrl.self;
        return pro;
    }

    /// <summary>
    /// A looping sound such as footsteps is not restarted while it plays.
    /// </summary>
    protected void PlayAudioClip(AudioClip clip) {
        if (!audio.isPlaying) {
            audio.clip = clip;
            audio.Play();
        }
    }

    /// <summary>
    /// Lights the rim of every rim-shaded renderer for time seconds.
    /// </summary>
    protected void SetRim(Color color, float power, float time) {
        Rim(color, power);
        Invoke("ResetRim", time);
    }

    void ResetRim() {
        Rim(new Color(0, 0, 0), 0);
    }

    void Rim(Color color, float power) {
        foreach (Renderer r in GetComponentsInChildren<Renderer>()) {
            if (r.material.shader.name == "Hedgehog Team/Rim") {
                r.material.SetColor("_RimColor", color);
                r.material.SetFloat("_RimPower", power);
            }
        }
    }
}

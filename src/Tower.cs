/*
 * Base behaviour shared by placed towers: each registers with the scene's TowerCtrl, looks for an
 * enemy in range, turns and fires projectiles at it on the attack timer, and unregisters with a
 * death effect once its HP runs out. Init(StatTower) is the entry point used when a tower is
 * built; it stores the stats and calls the parameterless Init half a second later. Update does
 * nothing until isInit is set, and subclasses override UpdateState and Attack to change what an
 * attack produces.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
///  塔基础类
/// </summary>
[RequireComponent(typeof(TowerHUD))]
[RequireComponent(typeof(CapsuleCollider))]
public class Tower : LifeBody {

    public Transform firePoint;
    //控制器
    private TowerCtrl mCtrl;
    //renderer
    private Renderer[] mRenderers;
    public AudioClip soundATK;
    //属性
    public StatTower stat = new StatTower();

    #region

    /// <summary>
    /// Looked up on first use instead of at creation, so TowerCtrl.self only has to be set by the
    /// time it is read.
    /// </summary>
    protected TowerCtrl ctrl {
        get {
            if (mCtrl == null)
                mCtrl = TowerCtrl.self;
            return mCtrl;
        }
    }
    /// <summary>
    /// Collects every Renderer under the tower on first access and caches the array, so renderers
    /// added later are not included.
    /// </summary>
    public Renderer[] renderers {
        get {
            if (mRenderers == null)
                mRenderers = gameObject.GetComponentsInChildren<Renderer>();
            return mRenderers;
        }
    }

    #endregion

    #region Bad code


    private void Start() {
        gameObject.AddComponent<EffectTowerBuild>();//这里添加生成时候的特效
    }
    /// <summary>
    /// 判断初始化完成之后更新
    /// </summary>
    private void Update() {
        if (isInit) {
            UpdateState();
        }
    }

    #endregion

    #region fuckiing code 错误更正

    /// <summary>
    /// stat and baseStat end up as the same object, and maxHP is taken from the starting HP. Until
    /// the delayed Init runs, isInit stays false, so the tower neither updates nor reacts to
    /// projectiles.
    /// </summary>
    public void Init(StatTower s) {
        stat = s;
        baseStat = stat;//继承
        stat.maxHP = stat.HP;
        Invoke("Init", 0.5f);
    }
    /// <summary>
    /// A tower already in Death state calls Death(2f) and stops. When HP drops to zero or below,
    /// this update only switches the state, so Death runs on the next update.
    /// </summary>
    protected override void UpdateState() {
        if (state == CharState.Death) {
            Death(2f);
            return;
        }
        if (baseStat.HP <= 0) {
            state = CharState.Death;
            return;
        }
        if (attackTarget != null) {
            if (attackTarget.state == CharState.Death) {//玩家死亡
                attackTarget = null;
                state = CharState.Idle;
                return;
            }
            if (state == CharState.Attack) {
                if (IsInATKRange()) {
                    if (IsATKTime()) {
                        Attack();
                        paramTime = Time.time;
                    }
                } else {
                    // The target has left range, so the tower returns to idle and drops the
                    // target, and the next update searches again.
                    if (charAnim.animation != null) {
                        charAnim.RePlaceAnim("idle", .8f);
                    }
                    attackTarget = null;
                }
            } else {
                state = CharState.Attack;
            }
        } else {
            if (charAnim.animation != null) {
                charAnim.RePlaceAnim("idle", .8f);
            }
            SearchTarget();
        }
    }
    protected override void Init() {
        targetLM = LayerMaskCtrl.enemyLM;
        ctrl.towersInScene.Add(this);
        base.Init();
    }

    protected void Timing() {

    }

    /// <summary>
    /// Nothing happens without a projectile prefab. The model turns only around the vertical axis,
    /// because the target position is flattened to the model's own height.
    /// </summary>
    protected override void Attack() {
        if (attackTarget == null) {
            state = CharState.Idle;
            return;
        }
        if (projectilePre) {
            if (soundATK != null) {
                audio.clip = soundATK;
                audio.Play();
            }
            if (charAnim != null) {
                Vector3 v = attackTarget.transform.position;
                v.y = charAnim.transform.position.y;
                charAnim.transform.LookAt(v);
                if (charAnim.animation != null) {
                    charAnim.RePlaceAnim("attack01", .2f);
                }
            }
            AddProjectile(firePoint.gameObject);
        }
    }
    /// <summary>
    /// 塔死亡处理
    /// </summary>
    /// <param name="deathTime">死亡动画时间间隔</param>
    protected override void Death(float deathTime = 1f) {
        // Removing the tower from towersInScene stops ChangeAttackTargetToAllT from reaching it.
        // base.Death receives 2 seconds whatever deathTime is passed.
        ctrl.PlayAudio("Tower_Disappear");
        ctrl.towersInScene.Remove(this);
        gameObject.AddComponent<EffectTowerDead>();
        base.Death(2f);
    }

    //类似Awake
    public void ExternalInit() {
        Init();
    }
    /// <summary>
    /// 染色
    /// </summary>
    /// <param name="col"></param>
    public void SetColor(Color col) {
        for (int i = 0; i < renderers.Length; i++) {
            // Only renderers using the rim shader are tinted. The rim colour is set and rim power
            // is fixed at 1, for example green or red on a dragged placement preview.
            if (renderers[i].material.shader.name == "Hedgehog Team/Rim") {
                renderers[i].renderer.material.SetColor("_RimColor", col);
                renderers[i].renderer.material.SetFloat("_RimPower", 1);
            }
        }
    }
    /// <summary>
    /// 寻找目标
    /// </summary>
    /// <returns>The target.</returns>
    protected override LifeBody SearchTarget() {
        // Takes the first living enemy in range in list order, not the nearest. If none qualifies,
        // attackTarget keeps its value, which is null when called from UpdateState.
        List<Enemy> enemys = EnemyCtrl.self.enemys;
        for (int i = 0; i < enemys.Count; i++) {
            if (enemys[i] == null)
                continue;
            if (IsInATKRange(enemys[i].gameObject)// 这里添加死亡判断
                && enemys[i].state != CharState.Death) {
                attackTarget = enemys[i];
                state = CharState.Attack;
                return attackTarget;
            }
        }
        return attackTarget;
    }
    /// <summary>
    /// 死亡后进行下一个目标判断，遍历了附近角色
    /// </summary>
    protected virtual void NextTarget() {
        // Unlike SearchTarget, this queries physics colliders on the enemy layer within ATKRange
        // and takes the first living one other than the current target.
        foreach (Collider col in Physics.OverlapSphere(transform.position, stat.ATKRange, LayerMaskCtrl.enemyLM)) {
            Enemy e = col.GetComponent<Enemy>();
            if (e != attackTarget && e.state != CharState.Death) {
                attackTarget = e;
                return;
            }
        }
    }
    /// <summary>
    /// TowerHouse中的机器人切换被攻击目标
    /// </summary>
    /// <param name="t">The target.</param>
    public virtual void ChangeTarget(LifeBody t) {
        // Reached for every tower through TowerCtrl.ChangeAttackTargetToAllT. A target outside
        // range is ignored and the current one is kept.
        if (IsInATKRange(t.gameObject))//判断目标是否在攻击范围内
        {
            attackTarget = t;
        }
    }

    public override void UnderAttackByPro(Projectile pro) {
        if (!isInit)//判断初始化
            return;
        base.UnderAttackByPro(pro);
    }

    public bool IsInit() {
        return isInit;
    }

    #endregion

    #region

    /// <summary>
    /// Draws the attack radius in the editor while the tower is selected.
    /// </summary>
    protected virtual void OnDrawGizmosSelected() {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, stat.ATKRange);
    }

    #endregion
}

/*
 * A melee unit spawned by T_ToyHouse. Init derives its stats from the house, places it under the
 * house's parent and sends it walking to the house's fire point, then after 1.5 s calls the base
 * Init that lets Update run. Once running, it wanders near its start position until SearchTarget
 * finds a body on the enemy layer, walks to it with the NavMeshAgent, and hits everything within
 * radius of firePoint shortly after each attack animation starts. On death it tells the house to
 * release its slot.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ToyRobot : LifeBody {

    public Transform firePoint;
    //到达延迟
    public float delayTimeForAttack = .5f;
    public float radius = 2f;
    //寻路
    protected NavMeshAgent mNav;

    public NavMeshAgent nav {
        get {
            if (!mNav) {
                mNav = GetComponent<NavMeshAgent>();
            }
            return mNav;
        }
    }

    protected bool isInitMove;

    protected Vector3 initPos;

    protected StatTower stat;

    protected Vector3 preIdlePos;

    protected Vector3 startPos;

    protected T_ToyHouse house;

    public float delayTimeOfDeath = 3f;

    /// <summary>
    /// Integer Random.Range excludes its upper bound, so x and z are offset by -2 to 2, a point in
    /// a 5 by 5 grid around startPos.
    /// </summary>
    protected Vector3 idlePos {
        get {
            return startPos + new Vector3(Random.Range(-2, 3), 0, Random.Range(-2, 3));
        }
    }
	private void Update () {
        if (isInit) {
            UpdateState();
        }
	}

    /// <summary>
    /// In Death state this only clears isInit, which stops Update; Death handles the removal.
    /// </summary>
    protected override void UpdateState() {

        switch (state) {
            case CharState.Death:
                isInit = false;
                return;
        }
        // In Attack state the agent is stopped each frame. When the timer allows an attack but the
        // target is out of range, the state switches to Move instead of attacking.
        if (attackTarget)
        {
            switch (state)
            {
                case CharState.Attack:
                    //移动函数里变相的出现了目标塔//移动函数中有了destination

                    StopNavMove();
                    if (IsATKTime())
                    {
                        if (!IsInATKRange())
                        {
                            state = CharState.Move;
                        }
                        else
                        {
                            paramTime = Time.time;
                            Attack();
                        }
                    }
                    break;
                case CharState.Move:
                    //如果进入攻击状态停止移动
                    if (IsInATKRange())
                    {
                        state = CharState.Attack;
                    }
                    // MoveToTarget still runs on the frame the state flips to Attack, and the next
                    // frame's StopNavMove halts the agent.
                    MoveToTarget();
                    break;
                default:
                    state = CharState.Move;
                    return;
            }
        }
        else {
            // With no target, a new wander point is chosen every 600 frames, about 10 s at 60 fps.
            // The robot switches to idle within 0.3 units of that point.
            if (Time.frameCount % 600 == 0)
            {
                charAnim.RePlaceAnim("walk", .2f);
                preIdlePos = idlePos;
                nav.destination = preIdlePos;
            }
            //离随机点较近时停止移动动画
            if (Vector3.Distance(transform.position, preIdlePos) < .3f)
            {
                charAnim.RePlaceAnim("idle", .2f);
                StopNavMove();
            }
            SearchTarget();
        }
    }
    public void Init(T_ToyHouse house) {
        this.house = house;

        initPos = house.firePoint.position;
        
        // HP is a third of the house's maxHP, so 300 becomes 100, and the attack interval of 2 s
        // and speed of 1.5 are fixed. baseStat is the same object as stat, so the later
        // assignments apply to both.
        stat = house.stat.Copy();
        stat.maxHP /= 3;
        stat.HP = stat.maxHP;
        baseStat = stat;
        stat.ATKInterval = 2f;
        stat.moveSpeed = 1.5f;
        transform.parent = house.transform.parent;
        startPos = house.transform.position;
        targetLM = LayerMaskCtrl.enemyLM;
		InitMove();
    }
    private void InitMove() {
        charAnim.RePlaceAnim("walk", .2f);
        nav.enabled = true;
        nav.destination = initPos;
        preIdlePos = initPos;
        nav.speed = baseStat.moveSpeed * baseStat.speedScale;
		// Update waits for isInit, which is left to the base Init run by InvokeInit 1.5 s later,
		// so until then the robot only walks toward initPos.
		Invoke ("InvokeInit", 1.5f);
    }
	private void InvokeInit(){
		isInitMove = false;
		Init ();
	}
    protected override void MoveToTarget() {
        charAnim.RePlaceAnim("walk", .2f);
        nav.destination = attackTarget.transform.position;
        nav.speed = baseStat.moveSpeed * baseStat.speedScale;
        nav.Resume();
    }

    protected virtual void StopNavMove() {
        nav.destination = transform.position;
        nav.Stop();
    }
    protected override void Attack() {
        if (attackTarget == null) {
            state = CharState.Idle;
            return;
        }
        //调用范围攻击函数
        LookAtTarget(attackTarget.transform.position);
        charAnim.RePlaceAnim("attack01", .2f);
        // After delayTimeForAttack seconds, every collider on targetLM within radius of firePoint,
        // other than the robot's own, is hit, so several enemies can take damage at once.
        Invoke("ColliderEvent", delayTimeForAttack);
    }
    private void ColliderEvent()
    {
        foreach (Collider col in Physics.OverlapSphere(firePoint.position, radius, targetLM))
        {
            if (col != collider)//如果范围内不是自己 //collider是自身属性 
            {
                LifeBody body = col.GetComponent<LifeBody>();
                body.UnderAttackByBody(this);
            }
        }
    }
    protected override LifeBody SearchTarget() {

        // Each collider found overwrites attackTarget, so the last one returned by OverlapSphere
        // wins. If nothing is found, the previous target is kept.
        foreach (Collider col in Physics.OverlapSphere(firePoint.position, stat.lookRange, targetLM)) {
            if (col != collider)//如果范围内不是自己 //collider是自身属性 
            {
                attackTarget = col.GetComponent<LifeBody>();
            }
        }
        return attackTarget;

    }

    /// <summary>
    /// 死亡处理
    /// </summary>
    protected override void Death(float deathTime = 2f) {
        
        // The isInit guard makes the cleanup run once: the dead animation, removal from the
        // house's list, and base Death using delayTimeOfDeath rather than the passed deathTime.
        if (isInit) {
            isInit = false;
            charAnim.PlayDeadAnim();
            if (house)
                house.RemoveRobot(this);
            base.Death(delayTimeOfDeath);
        }
    }


    protected void OnDrawGizmosSelected() {
        // Shows the melee radius around firePoint in the editor.
        if (firePoint) {
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(firePoint.position, radius);
        }
    }
}

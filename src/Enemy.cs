/*
 * Drives a navmesh-steered melee enemy. Init(StatEnemy, StatLevel) merges level values and
 * percentage bonuses into the stats. After that, FixedUpdate runs UpdateState every 15th frame.
 * UpdateState holds the enemy in Static or UnderAttack until waitTime passes, then cycles Idle,
 * Move and Attack against attackTarget, falling back to the game's character when there is none.
 * Hits go through UnderAttack, which counts down from stat.underAttackCount and at zero starts a
 * stagger that also cancels invoked attacks. Death hands out copper and EXP and removes the enemy
 * from EnemyCtrl.self.enemys.
 */
using UnityEngine;

[RequireComponent(typeof(EnemyHUD))]
[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(NavMeshAgent))]
public class Enemy : LifeBody {

	public Transform firePoint;
	
	public float radius = 0.25f;

	protected float paramATKTime;

	protected NavMeshAgent nav;

	protected AnimationState currentATKAnim;

	EnemyCtrl mCtrl;
	EnemyCtrl enemyCtrl
	{
		get
		{
			if (mCtrl == null)
			{
				mCtrl = EnemyCtrl.self;
			}
			return mCtrl;
		}
	}

	/// <summary>
	/// EnemyCtrl matches prefabs against this text form of key, so renaming an enum member changes
	/// which StatEnemy strKey finds the prefab.
	/// </summary>
	public string strKey
	{
		get{ return key.ToString(); }
	}

	public EnemyStrKey key;

	public AudioClip soundWalk;

	public AudioClip soundAttack;

	public AudioClip soundUnderAttack;

	public AudioClip soundDead;

	public StatEnemy stat = new StatEnemy();

	public E_EventCtrl eventCtrl = new E_EventCtrl();
	[System.Serializable]
	public class E_EventCtrl
	{		
		// for underattackpi
		public bool isUnderAttackInUnderAttack;
		/// <summary>
		/// When set, a stagger tints the rim with changeColor and power. The tint lasts the
		/// stagger's own duration if isAutoChangeTime is set, otherwise changeTime seconds.
		/// </summary>
		public bool isSetRimByBreakEvent;
		public bool isAutoChangeTime;
		public Color changeColor = Color.red;
		public float power = 1;
		public float changeTime = 0.5f;
	} 

	/// <summary>
	/// Hits left before the next stagger. Reset to stat.underAttackCount in Init and after every
	/// stagger.
	/// </summary>
	protected int currentCount = 1;

	protected bool isDead;

	void FixedUpdate()
	{
		// Time.frameCount counts rendered frames, so the AI rate follows the frame rate rather
		// than the physics step.
		if (isInit && Time.frameCount % 15 == 0)
		{
			UpdateState();
		}
	}

	protected Projectile projectile;

	public void Init(StatEnemy s, StatLevel level)
	{
		// ATK, DEF, EXP, copper and HP are replaced by the level's values, but force is added to
		// the prefab's own. InitPerCent must run after these lines so the percentages scale the
		// level values.
		stat = s;
		stat.force += level.force;
		stat.ATK = level.ATK;
		stat.DEF = level.DEF;
		stat.EXP = level.EXP;
		stat.copper = level.copper;
		stat.HP = level.HP;

		InitPerCent();
		// baseStat is assigned only after the percentage bonuses are applied.
		baseStat = stat;

		nav = GetComponent<NavMeshAgent>();
		// The agent halts within ATKRange of its destination.
		nav.stoppingDistance = baseStat.ATKRange;
		nav.enabled = true;

		Init();
	}

	/// <summary>
	/// Integer arithmetic: copper 50 with pctCopper 30 gives 50 + 1500/100 = 65, while 7 with 10
	/// adds 70/100 = 0.
	/// </summary>
	protected virtual void InitPerCent()
	{
		stat.copper += (stat.copper * stat.pctCopper) / 100;
		stat.EXP += (stat.EXP * stat.pctEXP) / 100;
		stat.ATK += (stat.ATK * stat.pctATK) / 100;
		stat.DEF += (stat.DEF * stat.pctDEF) / 100;
		stat.HP += (stat.HP * stat.pctHP) / 100;
	}

	protected override void Init()
	{	
		targetLM = LayerMaskCtrl.playerLM;
		// maxHP is copied from HP here, so subclasses that change HP after base.Init reset maxHP
		// themselves.
		currentCount = stat.underAttackCount;
		stat.maxHP = stat.HP;
		base.Init();
	}

	protected override void MoveToTarget()
	{
		charAnim.RePlaceAnim("walk", 0.2f);
		if (soundWalk != null)
		{
			PlayAudioClip(soundWalk);
		}

		nav.destination = attackTarget.transform.position;
		nav.speed = baseStat.moveSpeed * baseStat.speedScale;
		nav.Resume();
	}
	
	protected virtual void StopNavMove()
	{
		nav.destination = transform.position;
		nav.Stop();
	}

	protected override void UpdateState()
	{
		switch (state)
		{
			// Clearing isInit stops FixedUpdate from calling this method and makes both
			// UnderAttackBy methods ignore hits.
			case CharState.Death:
				isInit = false;
				return;
			case CharState.Static:
				if (IsTargetTime(waitTime))
				{
					state = CharState.Idle;
				}
				else
				{
					nav.Stop();
				}
				return;
			// Once waitTime has passed, the enemy becomes Idle and falls through into the target
			// logic below in the same call.
			case CharState.UnderAttack:
				nav.Stop();
				if (IsTargetTime(waitTime))
				{
					state = CharState.Idle;
				}
				else
				{
					return;
				}
				break;
		}	
		
		if (attackTarget != null)
		{
			switch (state)
			{
				case CharState.Attack:
					StopNavMove();
					// A new swing needs the interval plus the last attack clip's length, both
					// divided by speedScale, to have passed since paramATKTime. The target must
					// still be in range, or the enemy goes back to Move.
					if (IsATKTimeByAnim())
					{
						if (!IsInATKRange())
						{
							state = CharState.Move;
						}
						else
						{
							paramATKTime = Time.time;
							Attack();
						}
					}
					else if (!IsATKActionTime())
					{
						ColdDownAction();
					}
					break;
				case CharState.Move:
					if (IsInATKRange())
					{
						state = CharState.Attack;
					}
					else
					{
						SearchTarget();
					}
					// MoveToTarget still runs on the tick that switches to Attack. StopNavMove
					// halts the agent on the next Attack pass.
					MoveToTarget();
					break;
				case CharState.Idle:
					state = CharState.Move;
					break;
			}
		}
		else
		{
			// The new target is only stored here; it is acted on at the next update.
			attackTarget = GameCtrl.self.character;
		}
	}

	#region attack

	protected override void Attack()
	{
		ATKAnim("attack01", 0.3f);

		LookAtTarget(attackTarget.transform.position);

		if (soundAttack != null)
		{
			audio.clip = soundAttack;
			audio.Play();
		}

		// Without a projectile prefab the hit is an immediate overlap test at firePoint; otherwise
		// a projectile is spawned from this object.
		if (!projectilePre)
		{
			AttackSphere();
		}
		else
		{
			AddProjectile(gameObject);
		}
	}

	protected virtual void ATKAnim(string name, float fadeLength = 0.2f)
	{
		currentATKAnim = charAnim.ATKAnim(name, fadeLength);
	}

	protected virtual void AttackSphere()
	{
		Collider[] colliders = Physics.OverlapSphere (firePoint.position, radius, targetLM);
		foreach (Collider c in colliders)
		{
			if (c != collider)
			{
				// Every collider hit on targetLM is expected to carry a LifeBody, because the
				// result is used without a null check.
				LifeBody hitCharacter = c.GetComponent<LifeBody> ();
				hitCharacter.UnderAttackByBody (this);
			}
		}
	}

	#endregion

	protected virtual void ColdDownAction()
	{
		if (KMTools.OddsByInt(20))
		{
			charAnim.RePlaceAnim("idle", 0.5f);
		}
	}
	/// <summary>
	/// Removes strikes that subclasses queued with Invoke, so a staggered or dying enemy does not
	/// land a swing that started earlier.
	/// </summary>
	protected override void CancelInvokeEventByUnderAttack()
	{
		CancelInvoke("AttackSphere");
		CancelInvoke("CreateFire");
	}

	protected override void Death(float time)
	{
		// isDead makes rewards, the kill count and list removal happen once even if Death is
		// called again.
		if (!isDead)
		{
			CancelInvokeEventByUnderAttack();
			AddBackForce(10);
			nav.Stop();
			isDead = true;
			charAnim.PlayDeadAnim();
			collider.enabled = false;
			if (soundDead != null)
			{
				audio.clip = soundDead;
				audio.Play();
			}
			LootCtrl.self.AddCopper(transform, stat.copper);
			GUICtrl.self.EXPEvent(stat.EXP);
			GUICtrl.self.KillEnemyEvent();			
			EnemyCtrl.self.enemys.Remove(this);
			
			AchievementCtrl.curAch.kills++;
			base.Death(time);
		}
	}

	public override void UnderAttackByPro(Projectile pro)
	{
		if (!isInit)
		{
			return;
		}

		UnderAttack(pro.baseStat.ATK, pro.baseStat.hitRecover);
		
		// Turns toward the shooter only when underAttackCount is 1, that is, when every hit
		// staggers.
		if (pro.parent != null && stat.underAttackCount == 1)
		{
			LookAtTarget(pro.parent.transform.position);
		}
	}

	public override void UnderAttackByBody(LifeBody lb)
	{
		if (!isInit)
		{
			return;
		}

		// The first melee attacker becomes the target only if none is set.
		if (attackTarget == null)
		{
			attackTarget = lb;
		}

		UnderAttack(lb.baseStat.ATK, lb.baseStat.hitRecover);

		if (state != CharState.Attack)
		{
			LookAtTarget(lb.transform.position);
		}
	}

	protected float UnderAttackTime(float hitRecover)
	{
		paramTime = Time.time;
		// Example: attacker hitRecover 0.8, own 0.5 and a 0.6 s underAttack clip give 0.3 + 0.6 =
		// 0.9 s. paramTime marks the start that IsTargetTime measures from.
		waitTime = hitRecover - stat.hitRecover;
		if (waitTime < 0)
		{
			waitTime = 0;
		}
		waitTime += charAnim.animation["underAttack"].length;
		return waitTime;
	}

	public void AddForce(Vector3 pos, float force)
	{
		// Force 10 against resistance 5 gives f = 2, and velocity drops by 2 times the
		// unnormalised offset to pos, so the push points away from pos and grows with distance.
		// There is no push when resistance is at least the force.
		force -= baseStat.force;
		Vector3 forceDir = pos - transform.position;
		forceDir.y = 0;
		float f = force / 2.5f;
		if (f > 0)
			rigidbody.velocity -= f * forceDir;
	}
	
	protected virtual void AddBackForce(float force)
	{
		rigidbody.velocity -= force * transform.forward;
	}

	protected override void UnderAttack(int atk, float hitRecover)
	{
		charHUD.DisplayHP(true);
		// A hit outside a stagger counts down; a hit during one may restart the stagger through
		// UnderAttackInUnderAttack.
		if (state != CharState.UnderAttack)
		{
			currentCount--;
		}
		else
		{
			UnderAttackInUnderAttack(hitRecover);
		}

		// The stagger needs an exhausted count and a hit that would leave HP above zero. ATK 30
		// against DEF 10 with HP 15 deals 20, so no stagger starts. base.UnderAttack runs for
		// every hit.
		if (currentCount <= 0 && atk - baseStat.DEF < baseStat.HP)
		{
			BreakEventByUnderAttack(hitRecover);

			CancelInvokeEventByUnderAttack();
		}
		base.UnderAttack(atk, hitRecover);
	}
	
	protected virtual void UnderAttackInUnderAttack(float hitRecover)
	{
		if (eventCtrl.isUnderAttackInUnderAttack)
		{
			BreakEventByUnderAttack(hitRecover);
		}
	}

	protected virtual void BreakEventByUnderAttack(float hitRecover)
	{
		float underATime = UnderAttackTime(hitRecover);

		state = CharState.UnderAttack;
		charAnim.PlayAfterStop("underAttack");
		
		AddBackForce(1);

		if (soundUnderAttack != null && !audio.isPlaying)
		{
			audio.clip = soundUnderAttack;
			audio.Play();
		}

		currentCount = stat.underAttackCount;
		// Zeroing the attack timestamp lets the next attack check pass as soon as the stagger
		// ends.
		paramATKTime = 0;

		if (eventCtrl.isSetRimByBreakEvent)
		{
			SetRim(eventCtrl.changeColor,eventCtrl.power,
			       eventCtrl.isAutoChangeTime ? underATime : eventCtrl.changeTime);
		}
	}

	#region params

	public override bool IsATKTime()
	{
		// Example: ATKInterval 2 with speedScale 2 allows an attack 1 s after paramATKTime.
		return Time.time >= baseStat.ATKInterval / baseStat.speedScale + paramATKTime;
	}

	public virtual bool IsATKTimeByAnim()
	{
		if (currentATKAnim == null)
			return IsATKTime();
		else
			return Time.time >= (baseStat.ATKInterval + currentATKAnim.length) / baseStat.speedScale + paramATKTime;
	}

	public virtual bool IsATKActionTime()
	{
		if (currentATKAnim != null)
			return Time.time >= currentATKAnim.length / baseStat.speedScale + paramATKTime;
		return false;
	}

	#endregion

	protected override LifeBody SearchTarget()
	{		
		// Keeps the nearest collider strictly closer than lookRange. If there is none, the
		// previous attackTarget is returned unchanged.
		float dis = stat.lookRange;
		Vector3 pos = transform.position;

		float d = dis;
		Collider[] colliders = Physics.OverlapSphere(transform.position, stat.lookRange, targetLM);
		foreach (Collider c in colliders)
		{
			if (c != collider)
			{
				d = Vector3.Distance(pos, c.transform.position);
				if (d < dis)
				{
					dis = d;
					attackTarget = c.GetComponent<LifeBody>();
				}
			}
		}

		return attackTarget;
	}
	
	protected virtual float InvokeAttackTime(float atkTime)
	{
		return atkTime / baseStat.speedScale;
	}

	protected virtual void OnDrawGizmos()
	{
		// Shows the melee hit sphere in the editor only for enemies without a projectile prefab.
		if (!projectilePre && firePoint != null)
		{			
			Gizmos.color = Color.red;			
			Gizmos.DrawWireSphere(firePoint.position, radius);
		}
	}

}

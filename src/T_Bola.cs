/*
 * A melee area tower: while a living target stays in range, it strikes every 0.5 s, damaging each
 * enemy within its attack range around firePoint, breaking its armor and blasting rigidbodies
 * outward with a hit effect. UpdateState runs the Idle, Attack and Death transitions itself, and
 * SearchTarget supplies the first living enemy in range.
 */
using System.Collections.Generic;
using UnityEngine;

public class T_Bola : Tower {
	public GameObject effectHit;

	/// <summary>
	/// Cached from the attack range at Init, so later range changes are not picked up.
	/// </summary>
	private float radius;

	protected override void Init ()
	{
		base.Init ();
		radius = stat.ATKRange;
	}

	protected override void Attack ()
	{
		charAnim.PlayAfterStop ("attack01");
		if (soundATK != null) {
			audio.clip = soundATK;
			audio.Play ();
		}
		ColliderEvent (); 
	}

	private void ColliderEvent ()
	{
		// The blast centres on firePoint, not on the tower's own position.
		Vector3 pos = firePoint.position;
		Collider[] cColliders = Physics.OverlapSphere (pos, radius, LayerMaskCtrl.enemyLM);
		foreach (Collider item in cColliders) {
			Enemy enemy = item.GetComponent<Enemy> (); 
			if (enemy != null) {
				enemy.UnderAttackByBody (this);
				//破甲效果
				AttributeRendArmor rendArmor = enemy.gameObject.GetComponent<AttributeRendArmor> ();
				// A new rend armor effect takes half of ATK; an existing one only has its duration
				// extended, so its strength stays the same.
				if (rendArmor == null) {
					enemy.gameObject.AddComponent <AttributeRendArmor> ().Init (stat.statTime, ParamRendArmor ());
				} else 
					rendArmor.Append (stat.statTime);
			}
			// Force and the hit effect apply to any enemy-layer collider with a rigidbody, even
			// one without an Enemy component.
			if (item.rigidbody) {
				Vector3 pointPos = item.ClosestPointOnBounds (transform.position);
				// The effect sits at height 1 on the point nearest the tower.
				pointPos.y = 1;
				// VelocityChange ignores mass, and the push fades toward the edge of radius.
				item.rigidbody.AddExplosionForce (stat.force, pos, radius, 0.0f, ForceMode.VelocityChange);
				GameObject go = (GameObject)Instantiate (effectHit, pointPos, Quaternion.identity);
				go.transform.parent = EffectCtrl.self;
				Destroy (go, 1);
			}
		}         
	}
	
	protected override void UpdateState ()
	{
		//时间
		Timing ();
		//死亡、生命为零
		if (baseStat.HP <= 0 && state != CharState.Death) {
			// There is no return after death, so the rest of this frame's logic still runs.
			state = CharState.Death;
			Death (1);
		}
		//有目标
		if (attackTarget != null) {
			//目标死亡，转为idle状态
			if (attackTarget.state == CharState.Death) {
				// A dead target drops the tower to Idle, and a new search happens on the next
				// frame.
				attackTarget = null;
				state = CharState.Idle;
				return;
			}
			if (state == CharState.Attack) {
				//再攻击范围内
				if (IsInATKRange ()) {
					//攻击时间
					if (Time.time > paramTime + 0.5f) {
						// Strikes use a fixed 0.5 s gap measured from paramTime, not ATKInterval.
						Attack ();
						paramTime = Time.time;
					}
				} else {
					if (charAnim.animation != null) {
						charAnim.RePlaceAnim ("idle", 0.8f);
					}
					// Clearing the target makes the next frame play idle and search again.
					attackTarget = null;
				}
			} else {
				// The frame that first holds a target only switches state, so the first strike
				// comes one frame later.
				state = CharState.Attack;
			}
		} else {
			if (charAnim.animation != null) {
				charAnim.RePlaceAnim ("idle", 0.8f);
			}
			SearchTarget ();
		}
	}
	protected override LifeBody SearchTarget ()
	{
		List<Enemy> enemys = EnemyCtrl.self.enemys;
		int count = enemys.Count;
		for (int i = 0; i < count; i++) {
			// Destroyed enemies can leave null entries in the shared list, and these are skipped.
			if (enemys[i] == null) {
				continue;
			}
			if (IsInATKRange (enemys[i].gameObject) && enemys [i].state != CharState.Death) {
				// The first living enemy in list order wins, not the nearest.
				attackTarget = enemys [i];
				state = CharState.Attack;
				return attackTarget;
			}
		}

		return attackTarget;
	}
	
	protected int ParamRendArmor ()
	{
		// Integer half, for example ATK 25 gives 12.
		return baseStat.ATK/2;
	}
}

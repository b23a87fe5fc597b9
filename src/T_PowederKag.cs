/*
 * A single-use explosive tower: after a delayed Init, it locks onto the first living enemy in look
 * range and, once that enemy is within attack range, destroys itself, hides its model and spawns
 * its blast projectile.
 */
using System.Collections.Generic;
using UnityEngine;

public class T_PowederKag : Tower {

	private void InitThis ()
	{
		base.Init ();
	}

	/// <summary>
	/// Base Init, including path lookup, runs one second later through InitThis.
	/// </summary>
	protected override void Init ()
	{
		//等待木桶掉落位置结束后再执行父方法（查找路径）
		Invoke ("InitThis", 1);
	}
	
	/// <summary>
	/// This has no HP check, so the only way this tower ends is by attacking.
	/// </summary>
	protected override void UpdateState ()
	{
		//时间
		Timing ();

		//有目标
		if (attackTarget != null) {
			if (state == CharState.Attack) {
				//再实施范围内
				if (IsInATKRange ()) {
					Attack ();
				} else {
					// An enemy that is seen but not yet in attack range is dropped and searched
					// for again on the next frame.
					attackTarget = null;
				}
			}
		} else {
			//发现目标并转为攻击状态
			SearchTarget ();
		}
	}
	
	protected override LifeBody SearchTarget ()
	{
		List<Enemy> enemys = EnemyCtrl.self.enemys;
		int count = enemys.Count;
		for (int i = 0; i < count; i++) {
			if (enemys[i] == null) {
				continue;
			}
			// Look range is used to find a target, while IsInATKRange decides when to detonate.
			if (IsInLookRange (enemys[i].gameObject) && enemys[i].state != CharState.Death) {
				attackTarget = enemys[i];
				state = CharState.Attack;
				return attackTarget;
			}
		}
		return attackTarget;
	}
	
	protected override void Attack ()
	{
		// Death runs before the projectile is spawned, but destruction is delayed 3 s, so the
		// sound and spawn still happen.
		Death (3);
		for (int i = 0; i < renderers.Length; i++) {
			// The model is hidden at once while the object waits out the delay.
			renderers [i].enabled = false;
		}
		if (projectilePre) {
			if (soundATK != null) {
				audio.clip = soundATK;
				audio.Play ();
			}
			AddProjectile (firePoint.gameObject);
		}
	}
	
	protected override void Death(float deathTime = 1)
	{
		enabled = false;
		// The tower leaves the scene list and loses its collider at once, so other code stops
		// finding it before it is destroyed.
		ctrl.towersInScene.Remove (this);
		collider.enabled = false;
		Destroy (gameObject, deathTime);
	}
}

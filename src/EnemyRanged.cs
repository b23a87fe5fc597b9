/*
 * Base for ranged enemies. Attack removes the previous projectile and schedules CreateFire after
 * waitTimeAttack, and CreateFire spawns and keeps the new projectile. Being hit destroys that
 * projectile and cancels the pending shot before the normal hit handling.
 */
using UnityEngine;

public class EnemyRanged : Enemy {

	public float waitTimeAttack = 0.5f;

	protected override void Attack()
	{
		if (projectile != null)
		{
			Destroy(projectile.gameObject);
		}

		ATKAnim("attack01");

		// With no target the enemy returns to Idle, and UpdateState then picks a target or moves
		// on its next pass.
		if (attackTarget == null)
		{
			state = CharState.Idle;
			return;
		}		

		LookAtTarget(attackTarget.transform.position);

		Invoke("CreateFire", waitTimeAttack);
	}

	protected virtual void CreateFire()
	{
		if (attackTarget == null)
			return;

		projectile = AddProjectile(firePoint.gameObject);
	}

	protected override void UnderAttack(int atk, float hitRecover)
	{
		if (projectile != null)
		{
			Destroy(projectile.gameObject);
		}
		CancelInvoke("CreateFire");
		base.UnderAttack(atk, hitRecover);
	}
}

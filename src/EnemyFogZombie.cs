/*
 * Ranged zombie with half the HP, a tenth more ATK and a tenth less DEF. Its Attack also plays the
 * attack sound before the EnemyRanged sequence.
 */
using UnityEngine;

public class EnemyFogZombie : EnemyRanged {

	protected override void Attack()
	{
		if (projectile != null)
		{
			Destroy(projectile.gameObject);
		}

		if (soundAttack != null)
		{
			audio.clip = soundAttack;
			audio.Play();
		}

		ATKAnim("attack01");

		if (attackTarget == null)
		{
			state = CharState.Idle;
			return;
		}		

		LookAtTarget(attackTarget.transform.position);
		Invoke("CreateFire", waitTimeAttack);
	}

	protected override void Init()
	{
		base.Init();
		
		// Integer halving: HP 75 becomes 37, and maxHP is set from the result.
		stat.HP /= 2;
		stat.ATK += stat.ATK / 10;
		stat.DEF -= stat.DEF / 10;
		
		stat.maxHP = stat.HP;
	}
}

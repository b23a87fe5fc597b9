/*
 * Ranged enemy that plays its attack sound, then fires from firePoint after waitTimeAttack. Its
 * Init also lowers HP and DEF and raises ATK.
 */
using UnityEngine;

public class EnemyArmyNormal : EnemyRanged {

	protected override void Attack()
	{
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

	protected override void CreateFire()
	{
		if (attackTarget == null)
			return;

		AddProjectile(firePoint.gameObject);
	}

	protected override void Init()
	{
		base.Init();
		
		// Integer steps: HP 105 loses 105/10*4 = 40 and becomes 65, and maxHP follows it. DEF
		// drops by a quarter and ATK rises by a quarter.
		stat.HP -= stat.HP / 10 * 4;
		stat.maxHP = stat.HP;
		
		stat.DEF -= stat.DEF / 4;
		stat.ATK += stat.ATK / 4;
	}
}

/*
 * Melee spider with half again its HP and a tenth more ATK. Random.Range(0, 2) returns 0 or 1, so
 * each attack has equal odds; the hit lands 0.33 or 0.4 s later, divided by speedScale.
 */
using UnityEngine;

public class EnemyGiantSpider : Enemy {

	protected float attackWaitTime01 = 0.33f;
	protected float attackWaitTime02 = 0.4f;
	
	protected override void Init()
	{
		base.Init();
		
		stat.HP += stat.HP / 2;
		stat.maxHP = stat.HP;
		
		stat.ATK += stat.ATK / 10;
	}
	
	protected override void Attack()
	{
		LookAtTarget(attackTarget.transform.position);
		
		
		int ran = Random.Range(0, 2);
		if (ran == 0)
		{
			ATKAnim("attack01");
			Invoke("AttackSphere", attackWaitTime01 / baseStat.speedScale);
		}
		else
		{
			ATKAnim("attack02");
			Invoke("AttackSphere", attackWaitTime02 / baseStat.speedScale);
		}
	}
}

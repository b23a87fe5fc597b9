/*
 * Two-attack melee enemy whose UnderAttack replaces the base hit handling and applies damage
 * itself.
 */
using UnityEngine;

public class EnemyCateran : Enemy {

	public float headAttackWaitTime = 1;
	public float swordAttackWaitTime = 0.6f;

	protected override void Attack()
	{
		LookAtTarget(attackTarget.transform.position);

		// Random.Range with int bounds returns 0 to 10, so attack01 is chosen for 6 of 11 values.
		// These delays are not divided by speedScale.
		int ran = Random.Range(0, 11);
		if (ran < 6)
		{
			ATKAnim("attack01");
			Invoke("AttackSphere", headAttackWaitTime);
		}
		else
		{
			ATKAnim("attack02");
			Invoke("AttackSphere", swordAttackWaitTime);
		}
	}

	protected override void UnderAttack(int atk, float hitRecover)
	{
		// Every hit counts toward the stagger and resets the attack timer.
		paramATKTime = 0;
		charHUD.DisplayHP(true);
		currentCount--;		

		if (atk - baseStat.DEF < baseStat.HP)
		{
			if (currentCount <= 0)
			{
				state = CharState.UnderAttack;

				if (soundUnderAttack != null)
				{
					audio.clip = soundUnderAttack;
					audio.Play();
				}

				charAnim.PlayAfterStop("underAttack");
				CancelInvoke("AttackSphere");
				currentCount = stat.underAttackCount;
			}
		}
		
		// paramTime is stamped on every hit, so the UnderAttack wait restarts with each one.
		paramTime = Time.time;		
		
		// Damage is at least 1: ATK 8 against DEF 10 still removes 1 HP and shows 1.
		int atkFinal = atk - baseStat.DEF;
		if (atkFinal > 0)
		{
			baseStat.HP -= atkFinal;
		}
		else
		{
			baseStat.HP--;
			atkFinal = 1;
		}
		if (baseStat.HP <= 0)
		{
			state = CharState.Death;
			Death(1.6f);
		}
		
		charHUD.ShowUnderAttackHUD(atkFinal);
	}
}

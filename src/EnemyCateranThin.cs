/*
 * Two-attack melee enemy with its own hit handling, like EnemyCateran, but with swing delays
 * divided by speedScale.
 */
using UnityEngine;

public class EnemyCateranThin : Enemy {
	
	protected float attackWaitTime01 = 0.75f;
	protected float attackWaitTime02 = 0.75f;
	
	protected override void Attack()
	{
		LookAtTarget(attackTarget.transform.position);
		
		// Values 0 to 5 pick attack01 and 6 to 10 pick attack02; both wait 0.75 s before the hit.
		int ran = Random.Range(0, 11);
		if (ran < 6)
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
	
	protected override void UnderAttack(int atk, float hitRecover)
	{
		// The count drops on every hit, even during a stagger. A stagger starts only when the
		// count reaches zero and the hit is not lethal.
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
		
		paramTime = Time.time;		
		
		// Damage is at least 1. HP at or below zero sets Death and calls Death(1.6f).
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

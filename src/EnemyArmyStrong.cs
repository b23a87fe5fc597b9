/*
 * Sturdier melee enemy that runs instead of walking when near its target and lands its sphere hit
 * a delay after starting the swing.
 */
using UnityEngine;

public class EnemyArmyStrong : Enemy {

	protected float attackWaitTime = 0.4f;

	protected float disRun = 6;

	protected virtual float runSpeed
	{
		get{ return stat.moveSpeed + 0.8f;}
	}

	protected override void Init()
	{
		base.Init();
		// HP 100 becomes 130 and ATK 50 becomes 65. Integer division drops the remainder of HP/10
		// before multiplying.
		stat.HP += stat.HP / 10 * 3;
		stat.maxHP = stat.HP;
		stat.ATK += stat.ATK / 10 * 3;
		stat.DEF += stat.DEF / 10;
	}

	protected override void MoveToTarget()
	{
		if (soundWalk != null)
		{
			PlayAudioClip(soundWalk);
		}

		// Within disRun, which is 6 units by default, the enemy runs at runSpeed; both speeds are
		// multiplied by speedScale.
		if (Vector3.Distance(attackTarget.transform.position, transform.position) < disRun)
		{
			charAnim.RePlaceAnim("run", 0.2f);
			nav.speed = runSpeed * baseStat.speedScale;
		}
		else
		{
			charAnim.RePlaceAnim("walk", 0.2f);
			nav.speed = baseStat.moveSpeed * baseStat.speedScale;
		}

		nav.destination = attackTarget.transform.position;
		nav.Resume();
	}

	protected override void Attack()
	{
		ATKAnim("attack01", 0.3f);

		LookAtTarget(attackTarget.transform.position);

		if (soundAttack != null)
		{
			audio.clip = soundAttack;
			audio.Play();
		}

		// The hit lands attackWaitTime/speedScale seconds later unless a stagger or Death cancels
		// it first.
		Invoke("AttackSphere", attackWaitTime / baseStat.speedScale);
	}

	protected override void ColdDownAction()
	{
		if (KMTools.OddsByInt(10))
		{
			charAnim.RePlaceAnim("idle", 0.5f);
		}
	} 
}

/*
 * A projectile tower that plays its attack animation first and releases the projectile and sound
 * 0.5 s later.
 */
using UnityEngine;

public class T_FireDragon : Tower {

	protected float waitTimeAttack01 = 0.5f;
	
	protected override void Attack ()
	{
		// Without a target, the tower goes Idle and nothing is scheduled.
		if (attackTarget == null) {
			state = CharState.Idle; 
			return;
		}
		if (projectilePre) {
			if (charAnim != null) {
				Vector3 pos = attackTarget.transform.position;
				pos.y = charAnim.transform.position.y;
				charAnim.transform.LookAt (pos);
				if (charAnim.animation != null) {
					charAnim.RePlaceAnim ("attack01", 0.2f);
				}
			}
			// The delayed call is not tied to the target, so the projectile still spawns even if
			// the target dies during the wait.
			Invoke ("InvokeAttack", waitTimeAttack01);
		}
	}
	
	private void InvokeAttack ()
	{
		AddProjectile (firePoint.gameObject);
		if (soundATK != null) {
			audio.clip = soundATK;
			audio.Play ();
		}
	}
}

/*
 * A tower that never turns and fires an untargeted projectile every time the base IsATKTime check
 * passes, with the same Death handling as the other fixed towers.
 */
using UnityEngine;

public class Tower0009 : Tower {
	protected override void LookAtTarget (Vector3 pos)
	{
		return;
	}

	protected override void UpdateState ()
	{
		if (state == CharState.Death) {
			Death (2);
			return;
		}
		// Zero HP only sets Death, and destruction follows on the next update.
		if (baseStat.HP <= 0) {
			state = CharState.Death;
			return;
		}
		Timing ();
		if (IsATKTime ()) {
			Attack ();
			// Resetting paramTime starts the next interval from this shot.
			paramTime = Time.time;
		}
	}

	protected override void Attack ()
	{
		if (projectilePre) {
			if (soundATK != null) {
				audio.clip = soundATK;
				audio.Play ();
			}
			if (charAnim != null && charAnim.animation != null) {
				charAnim.RePlaceAnim ("attack", 0.2f);
			}
			Projectile pro = KMTools.AddChild<Projectile> (firePoint.gameObject, projectilePre, false);
			// The projectile is given only this tower, and it is placed under the shared
			// projectile container after Init.
			pro.Init (this);
			pro.transform.parent = ProjectileCtrl.self;
		}
	}
}

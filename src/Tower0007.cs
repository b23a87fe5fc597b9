/*
 * A tower that never turns and does not need a target: each time ATKInterval passes, it plays its
 * attack and spawns a projectile, which is then placed under the shared projectile container.
 */
using UnityEngine;

public class Tower0007 : Tower {

	protected override void LookAtTarget (Vector3 pos)
	{
	}

	protected override void UpdateState ()
	{
		if (state == CharState.Death) {
			Death (2);
			return;
		}
		// Zero HP only sets Death, and Death(2) runs on the next update.
		if (baseStat.HP <= 0) {
			state = CharState.Death;
			return;
		}
		Timing ();
		if (IsATKTime ()) {
			Attack ();
			// The timer restarts from the moment of the shot.
			paramTime = Time.time;
		}
	}

	public override bool IsATKTime ()
	{
		// With an interval of 2 and a last shot at 10, the next shot comes at 12 or later.
		return Time.time >= (baseStat.ATKInterval + paramTime);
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
			// The single-argument Init is given only this tower, with no target.
			pro.Init (this);
			pro.transform.parent = ProjectileCtrl.self;
		}
	}
}

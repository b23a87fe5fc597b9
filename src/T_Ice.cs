/*
 * An area tower that picks a fresh random enemy in range before each shot and fires one projectile
 * at it.
 */
using UnityEngine;

public class T_Ice : Tower {
	protected override void Attack ()
	{
		NextTarget ();
		if (attackTarget == null) {
			state = CharState.Idle; 
			return;
		}
		if (projectilePre) {
			if (soundATK != null) {
				audio.clip = soundATK;
				audio.Play ();
			}
			AddProjectile (firePoint.gameObject);
		}
	}

	protected override void NextTarget ()
	{
		Collider[] cColliders = Physics.OverlapSphere (transform.position, stat.ATKRange, LayerMaskCtrl.enemyLM);
		foreach (Collider item in cColliders) {
			Enemy target = item.GetComponent<Enemy> ();
			// Each candidate is accepted when KMTools.OddsByInt(50) returns true, so earlier
			// colliders are favoured. If none is accepted, the previous target stays.
			if (KMTools.OddsByInt (50) && target != null) {
				attackTarget = target;
				return;
			}
		}
		return;
	}
}

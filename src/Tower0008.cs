/*
 * A projectile tower that avoids targets in the Static state. Before a shot it tries to switch to
 * another living, non-static enemy in range, and its search prefers any living enemy other than
 * the current one.
 */
using UnityEngine;

public class Tower0008 : Tower {

	protected override void Attack ()
	{
		if (attackTarget == null) {
			state = CharState.Idle;
			return;
		}
		// A static target is swapped if possible; otherwise NextTarget leaves it in place and it
		// is shot anyway.
		if (attackTarget.state == CharState.Static) {
			NextTarget ();
		}
		if (projectilePre) {
			if (soundATK != null) {
				audio.clip = soundATK;
				audio.Play ();
			}
			if (charAnim != null) {
				Vector3 pos = attackTarget.transform.position;
				pos.y = charAnim.transform.position.y;
				charAnim.transform.LookAt (pos);
				if (charAnim.animation != null) {
					charAnim.RePlaceAnim ("attack", 0.2f);
				}
			}
			AddProjectile (firePoint.gameObject);
		}
	}

	protected override LifeBody SearchTarget ()
	{
		// Every enemy-layer collider is assumed to carry an Enemy component.
		Collider[] cColliders = Physics.OverlapSphere (transform.position, stat.ATKRange, LayerMaskCtrl.enemyLM);
		foreach (Collider item in cColliders) {
			Enemy target = item.GetComponent<Enemy> ();
			// Unlike the searches in some other towers, this one does not switch state to Attack.
			if (target != attackTarget && target.state != CharState.Death) {
				attackTarget = target;
				return attackTarget;
			}
		}
		// If the only living enemy is the current target, the current target is kept.
		return attackTarget;
	}
	protected override void NextTarget ()
	{
		Collider[] cColliders = Physics.OverlapSphere (transform.position, stat.ATKRange, LayerMaskCtrl.enemyLM);
		foreach (Collider item in cColliders) {
			Enemy target = item.GetComponent<Enemy> ();
			// Both dead and static enemies are skipped, and the first remaining collider wins.
			if (target != attackTarget && target.state != CharState.Death && target.state != CharState.Static) {
				attackTarget = target;
				return;
			}
		}
		return;
	}
}

/*
 * A lightning tower: each attack strikes the first LifeBody found on its target layer within
 * attack range, draws a short-lived line from firePoint to that body, and damages it directly.
 */
using UnityEngine;

public class T_Telsa : Tower {

	public LineRenderer lightningPre;

	protected override void Attack ()
	{
		// An attack needs an existing target, even though the strike may hit a different body.
		if (attackTarget == null) {
			state = CharState.Idle;	
			return;
		}
		if (soundATK != null) {
			audio.clip = soundATK;
			audio.Play ();
		}
		ColliderEvent ();
	}
	
	private void ColliderEvent ()
	{
		Collider[] cColliders = Physics.OverlapSphere (transform.position, stat.ATKRange, targetLM);
		foreach (Collider item in cColliders) {
			LifeBody body = item.GetComponent<LifeBody> (); 
			if (body != null) {
				// The first body from the overlap replaces the current target, not necessarily the
				// nearest.
				attackTarget = body;
				break;
			}
		}
		// If the overlap finds no LifeBody, the existing target is still struck.
		if (attackTarget) {
			Vector3 pos = attackTarget.transform.position;
			// The bolt ends 1.5 units above the target's feet.
			pos.y += 1.5f;
			AttackEffect (pos);
			attackTarget.UnderAttackByBody (this);
		}
	}
	
	private void AttackEffect (Vector3 toPos)
	{
		LineRenderer lightning = KMTools.AddChild<LineRenderer> (gameObject, lightningPre);
		lightning.SetPosition (0, firePoint.position);
		lightning.SetPosition (1, toPos);
		// The line lasts 0.1 s.
		Destroy (lightning.gameObject, 0.1f);
	}
}

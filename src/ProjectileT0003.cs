/*
 * A tower projectile that chills every living body around its target with an ice effect whose
 * chance, freeze time and slowdown scale with tower level.
 */
using UnityEngine;

public class ProjectileT0003 : ProjectileTower {
	protected override void SendMessageToTarget ()
	{
		if (target != null) {
			// The radius is three times the collision radius, centred on the target's position.
			Collider[] cColliders = Physics.OverlapSphere (target.transform.position, radius * 3, LayerMaskCtrl.enemyLM);
			foreach (Collider item in cColliders) {
				LifeBody body = item.GetComponent<LifeBody> ();
				if (body != null) {
					if (body.gameObject.GetComponent<AttributeIce> () == null) {
						body.gameObject.AddComponent <AttributeIce> ().Init (stat.statTime, Odds (), FreezeTime (), SlowDown ());
					} else {
						body.gameObject.GetComponent<AttributeIce> ().Append (stat.statTime, Odds (), FreezeTime (), SlowDown ());
					}
				}
			}
			base.SendMessageToTarget ();
		}
	}
	
	protected virtual int Odds ()
	{
		// Level 0 gives 5, and level 3 gives 20.
		return (stat.level + 1) * 5;
	}
	
	protected virtual float FreezeTime ()
	{
		// Level 2 gives 1.6, and each level adds 0.3.
		return stat.level * 0.3f + 1;
	}
	
	protected virtual float SlowDown ()
	{
		// Fixed at 0.5 below level 6, then 0.55 at level 6 and 0.75 at level 10.
		return stat.level < 6 ? 0.5f : stat.level * 0.05f + 0.25f;
	}
}

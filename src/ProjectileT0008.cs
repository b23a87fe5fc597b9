/*
 * A tower projectile that deals heavy damage to the body it hits, stuns it with vertigo, and then
 * destroys itself.
 */
using UnityEngine;

public class ProjectileT0008 : ProjectileTower {
	protected override void SendMessageToTarget ()
	{
		if (target != null) {
			target.HighUnderAttack (stat.ATK);
			// An existing stun has its duration extended through Append.
			if (target.gameObject.GetComponent<AttributeVertigo> () == null) {
				target.gameObject.AddComponent <AttributeVertigo> ().Init (stat.statTime);
			} else {
				target.gameObject.GetComponent<AttributeVertigo> ().Append (stat.statTime);
			}
			Destroy (gameObject);
		}
	}
}

/*
 * A tower projectile that keeps the base hit behaviour; the override only forwards to it.
 */
using UnityEngine;

public class ProjectileT0001 : ProjectileTower {
	
	protected override void SendMessageToTarget ()
	{
		base.SendMessageToTarget ();
	}
}

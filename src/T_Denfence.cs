/*
 * A collector tower that never turns: it scans the loot layer within its attack range and sends
 * CollectEvent, with itself as the collector, to every collider found.
 */
using UnityEngine;

public class T_Denfence : Tower {

	void Update ()
	{
		if (isInit) {
			UpdateState ();
			// This adds an extra collect every 500 frames on top of UpdateState's every-15-frames
			// pass, so frame 1500 collects twice.
			if (Time.frameCount % 500 == 0) {	
				Attack ();
			}
		}
	}

	protected override void LookAtTarget (Vector3 pos)
	{
	}
		
	protected override void Init ()
	{
		base.Init ();
                // Replaces the target layer set by base Init, so it must stay after that call.
                targetLM = LayerMaskCtrl.lootLM;
	}
	protected override void Attack ()
	{
		Collider[] cColliders = Physics.OverlapSphere (firePoint.position, stat.ATKRange, targetLM);
		foreach (Collider item in cColliders) {
			// Colliders without a CollectEvent receiver are ignored without error.
			item.SendMessage ("CollectEvent", gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	protected override void UpdateState ()
	{
		if (state == CharState.Death) {
			Death (2);
			return;
		}
		if (baseStat.HP <= 0) {
			// Zero HP only marks Death here; the Death(2) call happens on the next update.
			state = CharState.Death;
			return;
		}
		Timing ();
		if (Time.frameCount % 15 == 0) {	
			Attack ();
		}
	}
}

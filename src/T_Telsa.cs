using UnityEngine;

public class T_Telsa : Tower {

	public LineRenderer lightningPre;

	protected override void Attack ()
	{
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
		// Hits the first LifeBody found in range, which may be a different enemy from the one that
		// started the attack.
		Collider[] cColliders = Physics.OverlapSphere (transform.position, stat.ATKRange, targetLM);
		foreach (Collider item in cColliders) {
			LifeBody obj = item.GetComponent<LifeBody> (); 
			if (obj != null) {
				attackTarget = obj;
				break;
			}
		}
		// If nothing is in range, the previous target is still hit.
		if (attackTarget) {
			Vector3 pos = attackTarget.transform.position;
			pos.y += 1.5f;
			AttackEffect (pos);
			attackTarget.UnderAttackByBody (this);
		}
	}
	
	private void AttackEffect (Vector3 topos)
	{
		LineRenderer obj = KMTools.AddChild<LineRenderer> (gameObject, lightningPre);
		obj.SetPosition (0, firePoint.position);
		obj.SetPosition (1, topos);
		// The lightning line is shown for 0.1 seconds.
		Destroy (obj.gameObject, 0.1f);
	}
}

/*
 * A base class for tower projectiles: Init copies the tower's stats, aims at the target and
 * schedules destruction, and each collision pass hands every enemy inside radius to
 * SendMessageToTarget, which subclasses override.
 */
using UnityEngine;

public class ProjectileTower : Projectile
{
	protected StatTower stat;
	public GameObject ATKEffectPre;
	
	public override void Init (LifeBody parent, LifeBody t)
	{
		//初始化投射物
		stat = parent.GetComponent<Tower> ().stat.Copy ();
		// parent is assigned only after this call, so LookAtTarget sees the field's earlier value.
		LookAtTarget (t.transform.position);
		target = t;
		baseStat = stat;
		this.parent = parent;
		isInit = true;
		Destroy (gameObject, destoryTime);
	}
	
	protected override void ColliderEvent ()
	{
		Collider[] cColliders = Physics.OverlapSphere (transform.position, radius, LayerMaskCtrl.enemyLM);
		foreach (Collider item in cColliders) {
			if (ATKEffectPre != null) {
				AddHitEffect (ATKEffectPre, 1);
			}
			// target is replaced by each overlapping collider in turn, so SendMessageToTarget acts
			// on whatever was touched, not only the original target.
			target = item.GetComponent<LifeBody> ();
			SendMessageToTarget ();
		}
	}
	
	protected override void LookAtTarget (Vector3 pos)
	{
		if (parent) {
			// When the target is within 0.1 of the launcher's height, the projectile aims level at
			// its own height.
			if (Mathf.Abs (pos.y - parent.transform.position.y) < 0.1f) {
				pos.y = transform.position.y;
			} else {
				// Otherwise it aims 1.5 units above the target's feet.
				pos.y += 1.5f;
			}
		} else {
			pos.y += 1.5f;
		}
		transform.LookAt (pos);
	}
}

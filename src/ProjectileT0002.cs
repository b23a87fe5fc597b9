/*
 * A tower projectile that damages its target, then sets fire to every living body near the impact
 * point before the base hit handling runs.
 */
using UnityEngine;

public class ProjectileT0002 : ProjectileTower {
	protected override void SendMessageToTarget ()
	{
		if (target != null) {
			target.UnderAttackByPro (this);
			//范围效果
			Collider[] cColliders = Physics.OverlapSphere (target.transform.position, radius * 3, LayerMaskCtrl.enemyLM);
			foreach (Collider item in cColliders) {
				LifeBody body = item.GetComponent<LifeBody> ();
				if (body != null) {
					if (body.gameObject.GetComponent<AttributeFire> () == null) {
						body.gameObject.AddComponent <AttributeFire> ().Init (stat.statTime, FireATK (), Frequency ());
					} else {
						body.gameObject.GetComponent<AttributeFire> ().Append (stat.statTime, FireATK (), Frequency ());
					}
				}
			}
			
			base.SendMessageToTarget ();
		}
	}
	
	protected virtual int FireATK ()
	{
		// Two thirds of ATK with integer division, for example ATK 30 gives 30 - 10 = 20.
		return stat.ATK - stat.ATK / 3;
	}
	
	protected virtual float Frequency ()
	{
		// Falls by 0.2 per level, for example level 5 gives 3, and it reaches 0 at level 20.
		return 4 - stat.level * 0.2f;
	}
}

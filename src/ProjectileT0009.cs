/*
 * A stationary healing projectile: it does not turn or move, and it gives a recovery effect to
 * player-layer bodies inside its radius until destoryTime ends it.
 */
using UnityEngine;

public class ProjectileT0009 : ProjectileTower {
	/// <summary>
	/// Unlike the base Init, this does not turn toward the target.
	/// </summary>
	public override void Init (LifeBody parent, LifeBody t)
	{
		//初始化投射物
		stat = parent.GetComponent<Tower> ().stat.Copy ();
		target = t;
		baseStat = stat;
		this.parent = parent;
		isInit = true;
		Destroy (gameObject, destoryTime);
	}
	
	protected override void Move ()
	{
		//无移动
	}
	protected override void ColliderEvent ()
	{
		Collider[] cColliders = Physics.OverlapSphere (transform.position, radius, LayerMaskCtrl.playerLM);
		foreach (Collider item in cColliders) {
			if (ATKEffectPre != null) {
				// A hit effect is spawned for each overlapping collider, not once per pass.
				AddHitEffect (ATKEffectPre, 1);
			}
			target = item.GetComponent<LifeBody> ();
			SendMessageToTarget ();
		}
	}
	
	protected override void SendMessageToTarget ()
	{
		// A body that already has AttributeRecover gets nothing; an active recovery is not
		// refreshed or stacked.
		if (target.GetComponent<AttributeRecover> () == null) {
			target.gameObject.AddComponent <AttributeRecover> ().Init (Recover ());
		}
	}
	
	protected virtual int Recover ()
	{
		// The healing amount equals the tower's copied ATK.
		return stat.ATK;
	}
}

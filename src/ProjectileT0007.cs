/*
 * An expanding ring that speeds up allies on the player layer, with no damage, until it reaches
 * the tower's attack range and destroys itself.
 */
using UnityEngine;

public class ProjectileT0007 : ProjectileTower {

	/// <summary>
	/// Becomes true when the ring is full size, which blocks further buffs.
	/// </summary>
	protected bool isAtk;
	
	public float rMax = 5;

	public float rDouble = 1.1f;

	public override void Init (LifeBody parent, LifeBody t)
	{
		//初始化投射物
		stat = parent.GetComponent<Tower> ().stat.Copy ();
		target = t;
		baseStat = stat;
		this.parent = parent;
		isInit = true;
		Destroy (gameObject, destoryTime);
		rMax = baseStat.ATKRange;
	}
	
	protected override void Move ()
	{
		//正常移动，到达攻击距离后执行碰撞事件并销毁
		if (radius < rMax) {
			// Growth is rDouble per second, so at 1.1 a range of 5 takes about 4.5 s.
			radius += Time.deltaTime * rDouble;
		} else {
			isAtk = true;
			Destroy (gameObject);
		}
	}
		protected override void ColliderEvent ()
	{
		// It looks for player-layer bodies instead of enemies, and target is overwritten by each
		// collider in turn.
		Collider[] cColliders = Physics.OverlapSphere (transform.position, radius, LayerMaskCtrl.playerLM);
		foreach (Collider item in cColliders) {
			target = item.GetComponent<LifeBody> ();
			SendMessageToTarget ();
		}
	}
	
	protected override void SendMessageToTarget ()
	{
		if (isAtk) {
			return;
		}
		// No hit list is kept, so every collision pass reapplies the buff through Append to each
		// body still inside the ring.
		if (target != null) {
			//加速
			if (target.gameObject.GetComponent<AttributeQuicken> () == null) {
				// An existing quicken effect is extended instead of duplicated.
				target.gameObject.AddComponent <AttributeQuicken> ().Init (stat.statTime, Quicken ());
			} else {
				target.gameObject.GetComponent<AttributeQuicken> ().Append (stat.statTime, Quicken ());
			}
		}
	}
	
	protected virtual float Quicken ()
	{
		// Level 0 gives 0.4, and level 3 gives 0.7.
		return stat.level * 0.1f + 0.4f;
	}
}

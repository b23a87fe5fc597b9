/*
 * An expanding ring projectile: its radius grows from the tower's position until it reaches the
 * tower's attack range, and each enemy it touches is confused once, pushed and damaged.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProjectileT0004 : ProjectileTower {

	/// <summary>
	/// Set once the ring reaches rMax, after which hits are ignored.
	/// </summary>
	protected bool isAtk;
	
	public float rMax = 5;

	public float rDouble = 1.1f;
	
	/// <summary>
	/// Holds the bodies already hit so that repeated collision passes skip them.
	/// </summary>
	protected List<LifeBody> atkTargets = new List<LifeBody> ();

	public override void Init (LifeBody parent, LifeBody t)
	{
		//初始化投射物
		stat = parent.GetComponent<Tower> ().stat.Copy ();
		target = t;
		baseStat = stat;
		// The inspector value of rMax is replaced by the tower's attack range.
		rMax = baseStat.ATKRange;
		this.parent = parent;
		isInit = true;
		Destroy (gameObject, destoryTime);
	}
	
	protected override void Move ()
	{
		//正常移动，到达攻击距离后执行碰撞事件并销毁
		if (radius < rMax) {
			// Growth is rDouble units per second, so range 5 at 1.1 takes about 4.5 s unless
			// destoryTime ends it sooner.
			radius += Time.deltaTime * rDouble;
		} else {
			isAtk = true;
			Destroy (gameObject);
		}
	}
	protected override void SendMessageToTarget ()
	{
		if (isAtk) {
			return;
		}
		foreach (LifeBody hit in atkTargets) {
			if (hit == target) {
				return;
			}
		}
		
		if (target != null) {
			if (target.gameObject.GetComponent<AttributeChaos> () == null) {
				target.gameObject.AddComponent <AttributeChaos> ().Init (stat.statTime);
			} else {
				target.gameObject.GetComponent<AttributeChaos> ().Append (stat.statTime);
			}
			atkTargets.Add (target);
			// When force is positive, the target must carry an Enemy component.
			Enemy e = target.GetComponent<Enemy> (); 
			if (baseStat.force > 0) {
				e.AddForce (transform.position, baseStat.force);
			}
			target.UnderAttackByPro (this);
		}
	}
}

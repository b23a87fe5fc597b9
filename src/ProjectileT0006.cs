/*
 * An expanding ring projectile: it grows to the tower's attack range, and every enemy it touches
 * once is pushed, damaged and set on fire.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProjectileT0006 : ProjectileTower {
	protected bool isAtk;
	
	/// <summary>
	/// This field is not serialized, and Init sets it to the attack range.
	/// </summary>
	[System.NonSerialized()]
	public float rMax = 5; 

	public float rDouble = 1.1f;

	/// <summary>
	/// Holds the bodies already hit so later collision passes do not hit them again.
	/// </summary>
	protected List<LifeBody> atkTargets = new List<LifeBody> ();

	public override void Init (LifeBody parent, LifeBody t)
	{
		//初始化投射物
		stat = parent.GetComponent<Tower> ().stat.Copy ();
		target = t;
		baseStat = stat;
		rMax = baseStat.ATKRange;
		this.parent = parent;
		isInit = true;
		Destroy (gameObject, destoryTime);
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
			atkTargets.Add (target);
			Enemy e = target.GetComponent<Enemy> (); 
			if (stat.force > 0) {
				e.AddForce (transform.position, stat.force);
			}
			// The damage lands before the burn is added, and an existing burn is extended with
			// Append.
			target.UnderAttackByPro (this);
			if (target.gameObject.GetComponent<AttributeFire> () == null) {
				target.gameObject.AddComponent <AttributeFire> ().Init (stat.statTime, FireATK (), Frequency ());
			} else {
				target.gameObject.GetComponent<AttributeFire> ().Append (stat.statTime, FireATK (), Frequency ());
			}
		}
	}
	
	protected virtual int FireATK ()
	{
		// Integer two thirds of ATK, for example ATK 30 gives 20.
		return stat.ATK - stat.ATK / 3;
	}
	
	protected virtual float Frequency ()
	{
		// Level 5 gives 3, and the value reaches 0 at level 20.
		return 4 - stat.level * 0.2f;
	}
	
	protected override void Move ()
	{
		if (radius < rMax) {
			radius += Time.deltaTime * rDouble;
		} else {
			// The ring stays alive after reaching full size and only stops hitting, then ends
			// through destoryTime.
			isAtk = true;
		}
	}
}

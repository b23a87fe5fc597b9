/*
 * A potion tied to a witch staff tower: it shares the staff's parent transform, heals a collecting
 * Char by the staff's ATK-based amount, and leaves the staff's list.
 */
using UnityEngine;

public class PotionFormWitchStaff : Potion {
	
	protected T_WitchStaff parent;
	
	public void Init (T_WitchStaff t)
	{
		parent = t;
		transform.parent = t.transform.parent;
		Init (t.baseStat.ATK);
	}
	
	public override void CollectEvent (GameObject target)
	{
		// Collection before Init has run is ignored.
		if (isInit) {
			Char player = target.GetComponent<Char> ();
			if (player) {
				player.Recover (pType, recover);
				if (parent) {
					parent.RemovePotion (this); 
				}
				Destroy (gameObject);
			}
		}
	}
}

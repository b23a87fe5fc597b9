/*
 * A bow tower that fires a fan of one to four bolts each attack, with the bolt count fixed from
 * its level at Init and each bolt turned by a small yaw offset.
 */
using UnityEngine;

public class T_CrossBow : Tower {
	
	/// <summary>
	/// Set once in Init, so a later level change does not alter the volley until Init runs again.
	/// </summary>
	protected int count = 1;
	
	protected override void Init ()
	{
		base.Init ();
		count = Count ();
	}

	protected override void Attack ()
	{
		// Without a target, the tower returns to Idle and fires nothing.
		if (attackTarget == null) {
			state = CharState.Idle;
			return;
		}
		if (projectilePre) {
			if (soundATK != null) {
				audio.clip = soundATK;
				audio.Play ();
			}
			if (charAnim != null) {
				Vector3 pos = attackTarget.transform.position;
				// The model turns only around the vertical axis, because the target's height is
				// flattened.
				pos.y = charAnim.transform.position.y;
				charAnim.transform.LookAt (pos);
				if (charAnim.animation != null) {
					charAnim.RePlaceAnim ("attack01", 0.2f);
				}
			}
			switch (count) {
			case 2:
				for (int i = 0; i < count; i++) {
					Projectile pro = AddProjectile (firePoint.gameObject);
					if (i == 0) {
						// A yaw of 358 is -2 degrees, so two bolts spread at plus and minus 2.
						pro.transform.localEulerAngles += new Vector3 (0, 2);
					} else {
						pro.transform.localEulerAngles += new Vector3 (0, 358);
					}
				}
				break;
			case 4:
				for (int i = 0; i < count; i++) {
					Projectile pro = AddProjectile (firePoint.gameObject);
					if (i == 1) {
						// Four bolts fan out at +5, +2, -2 and -5 degrees.
						pro.transform.localEulerAngles += new Vector3 (0, 2);
					} else if (i == 2) {
						pro.transform.localEulerAngles += new Vector3 (0, 358);
					} else if (i == 3) {
						pro.transform.localEulerAngles += new Vector3 (0, 355);
					} else {
						pro.transform.localEulerAngles += new Vector3 (0, 5);
					}
					
				}
				break;
			default:
				// Handles 1 or 3 bolts: the first flies straight, and the others at +4 and -4
				// degrees.
				for (int i = 0; i < count; i++) {
					Projectile pro = AddProjectile (firePoint.gameObject);
					if (i == 1) {
						pro.transform.localEulerAngles += new Vector3 (0, 4);
					} else if (i == 2) {
						pro.transform.localEulerAngles += new Vector3 (0, 356);
					}
				}
				break;
			}
		}
		
	}
	
	protected virtual int Count ()
	{
		//准备次数
		if (baseStat.level == 1) {
			// Level 1 gives 1 and levels 2 to 4 give 2. Levels 5 to 6, and levels below 1, give 3,
			// while level 7 and up give 4. The method also writes the field itself.
			count = 1;
		} else if (baseStat.level > 1 && baseStat.level < 5) {
			count = 2;
		} else if (baseStat.level < 7) {
			count = 3;
		} else {
			count = 4;
		}
		return count;
	}

}

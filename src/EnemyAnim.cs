/*
 * Configures enemy animation clips by name and keeps their playback speed in step with the owner's
 * speedScale.
 */
using UnityEngine;

public class EnemyAnim : CharAnimation {

	protected Enemy mEnemy;
	protected Enemy enemy
	{
		get{
			if (mEnemy == null)
			{
				mEnemy = GetComponent<Enemy>();
			}
			return mEnemy;
		}
	}
	
	void Update ()
	{
		UpdateState();
	}

	protected override void UpdateState()
	{
		// Checked every frame, but SetAnimSpeed runs only when the owner's speedScale differs from
		// the cached one.
		if (target.baseStat.speedScale != speedScale)
		{
			SetAnimSpeed(target.baseStat.speedScale);
		}
	}

	/// <summary>
	/// The first matching substring wins. Names with attack0 or underA get 1 and play once, dead
	/// gets 2 and plays once, walk and idle get 0 and loop, and other names are left as they are.
	/// </summary>
	protected override void SetUpByName(string name)
	{
		if (name.Length < 1)	return;
		if (name.Contains("attack0"))
		{
			AnimSetting(name, 1, WrapMode.Once);
		}
		else if (name.Contains("dead"))
		{
			AnimSetting(name, 2, WrapMode.Once);
		}
		else if (name.Contains("walk"))
		{
			AnimSetting(name, 0, WrapMode.Loop);
		}
		else if (name.Contains("underA"))
		{
			AnimSetting(name, 1, WrapMode.Once);
		}
		else if (name.Contains("idle"))
		{
			AnimSetting(name, 0, WrapMode.Loop);
		}
	}
}

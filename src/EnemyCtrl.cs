/*
 * Scene-wide registry and factory for enemies. It publishes itself as self in Awake, instantiates
 * prefabs matched by strKey under this object, initialises them and keeps them in enemys until
 * Enemy.Death removes them. On Normal and Hard difficulty the stats are strengthened, and a
 * regular enemy may be cloned at the same spot.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyCtrl : MonoBehaviour {

	public static EnemyCtrl self;

	public List<Enemy> allEnemyPre = new List<Enemy>();

	public List<Boss> allBossPre = new List<Boss>();

	public List<Enemy> enemys = new List<Enemy>();

	void Awake()
	{
		self = GetComponent<EnemyCtrl>();
	}

	/// <summary>
	/// Linear search that returns the first prefab with a matching key, or null, in which case
	/// CreateEnemy creates nothing and returns null.
	/// </summary>
	public Enemy FindEnemyPreByStrKey(string strKey)
	{
		for (int i = 0; i < allEnemyPre.Count; i++)
		{
			if (allEnemyPre[i].strKey == strKey)
			{
				return allEnemyPre[i];
			}
		}

		return null;
	}
	
	public Enemy CreateEnemy(StatEnemy s, Vector3 pos)
	{
		Enemy prefab = FindEnemyPreByStrKey(s.strKey);
		if (prefab != null)
		{			
			Enemy e = KMTools.AddChild<Enemy>(gameObject, prefab);
			e.transform.position = pos;
			// The position is set before Init, so Init runs with the enemy already in place.
			e.Init(s, GameCtrl.self.level);

			// StatStrengthen is applied to s after Init has consumed it. The copy chance depends
			// on KMTools.OddsByInt with 30 on Hard and 60 on Normal.
			if (GM.difficulty == Difficulty.Hard)
			{
				StatStrengthen(s);
				if (KMTools.OddsByInt(30))
				{
					CopyEnemy(e, pos);
				}
			}
			else if (GM.difficulty == Difficulty.Normal)
			{
				StatStrengthen(s);
				if (KMTools.OddsByInt(60))
				{
					CopyEnemy(e, pos);
				}
			}

			// Any clone is added to enemys before the original.
			enemys.Add(e);

			return e;
		}
		return null;
	}

	protected Boss FindBossByStrKey(string strkey)
	{
		foreach (Boss b in allBossPre)
		{
			if (b.strKey == strkey)
			{
				return b;
			}
		}
		return null;
	}

	public Boss CreateBoss(StatEnemy s, Vector3 pos)
	{
		Boss prefab = FindBossByStrKey(s.strKey);
		if (prefab != null)
		{			
			Boss e = KMTools.AddChild<Boss>(gameObject, prefab);
			e.transform.position = pos;
			e.Init(s);

			// Both branches do the same thing, since StatStrengthen picks the amounts from the
			// difficulty itself.
			if (GM.difficulty == Difficulty.Hard)
			{
				StatStrengthen(s);
			}
			else if (GM.difficulty == Difficulty.Normal)
			{
				StatStrengthen(s);
			}

			enemys.Add(e);
			return e;
		}
		return null;
	}

	/// <summary>
	/// Integer steps: on Normal, ATK 100 becomes 105 and HP 200 becomes 220; on Hard they become
	/// 106 and 240. EXP and copper are rounded up after scaling, and any other difficulty is left
	/// unchanged.
	/// </summary>
	public void StatStrengthen(StatEnemy s)
	{
		if (GM.difficulty == Difficulty.Normal)
		{
			s.ATK += s.ATK / 20;
			s.HP += s.HP / 10;
			s.maxHP = s.HP;
			s.hitRecover += s.hitRecover / 6;
			s.moveSpeed += s.moveSpeed / 10;
			s.EXP = Mathf.CeilToInt(s.EXP * 1.2f);
			s.copper = Mathf.CeilToInt(s.copper * 1.2f);
			s.underAttackCount += 2;
		}
		else if (GM.difficulty == Difficulty.Hard)
		{
			s.ATK += s.ATK / 15;
			s.HP += s.HP / 5;
			s.maxHP = s.HP;
			s.hitRecover += s.hitRecover / 2;
			s.moveSpeed += s.moveSpeed / 8;
			s.EXP = Mathf.CeilToInt(s.EXP * 1.4f);
			s.copper = Mathf.CeilToInt(s.copper * 1.4f);
			s.underAttackCount += 4;
		}
	}
	
	protected virtual void CopyEnemy(Enemy baseEnemy, Vector3 pos)
	{	
		// Instantiates from the live enemy, not the prefab. Its stats are copied with Copy,
		// initialised, then strengthened. enemyAmount is increased so the GUI count includes
		// clones.
		Enemy copyEnemy = KMTools.AddChild<Enemy>(gameObject, baseEnemy);
		StatEnemy s = baseEnemy.stat.Copy();
		copyEnemy.Init(s, GameCtrl.self.level);
		StatStrengthen(s);
		copyEnemy.transform.position = pos;
		enemys.Add(copyEnemy);
		GUICtrl.self.enemyAmount++;
	}
}

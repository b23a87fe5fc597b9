/*
 * Faster variant that starts running from 7 units at moveSpeed + 1 and adds 30% HP and 10% ATK and
 * DEF on top of EnemyArmyStrong's increases.
 */
using UnityEngine;

public class EnemyArmyStrong02 : EnemyArmyStrong {

	protected override float runSpeed
	{
		get{ return stat.moveSpeed + 1f;}
	}

	protected override void Init()
	{
		base.Init();
		disRun = 7;

		stat.HP += stat.HP / 10 * 3;
		stat.maxHP = stat.HP;
		stat.ATK += stat.ATK / 10;
		stat.DEF += stat.DEF / 10;
	}
}

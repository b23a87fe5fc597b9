/*
 * These changes stack on EnemyArmyNormal's, so HP 100 becomes 60, then 60 - 24 = 36.
 */
using UnityEngine;

public class EnemyArmyNormal02 : EnemyArmyNormal {

	protected override void Init()
	{
		base.Init();

		stat.HP -= stat.HP / 10 * 4;
		stat.maxHP = stat.HP;

		stat.ATK += stat.ATK / 4;
	}
}

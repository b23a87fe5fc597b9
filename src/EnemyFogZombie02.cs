/*
 * ATK doubles after EnemyFogZombie's changes and HP gains a fifth, so HP 100 becomes 50, then 60.
 */
using UnityEngine;

public class EnemyFogZombie02 : EnemyFogZombie {

	protected override void Init()
	{
		base.Init();

		stat.ATK *= 2;
		stat.HP += stat.HP / 5;
		stat.maxHP = stat.HP;
	}
}

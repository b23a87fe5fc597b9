/*
 * Tree monster with a tenth more ATK and DEF and a fifth more HP. When it dies, it asks TowerCtrl
 * to add a tower base where it stood.
 */
using UnityEngine;

public class EnemyBaguaTreeMonster : EnemyTreeMonster {

	protected override void Init()
	{
		base.Init();

		stat.ATK += stat.ATK / 10;
		stat.DEF += stat.DEF / 10;
		stat.HP += stat.HP / 5;
		stat.maxHP = stat.HP;
	}

	protected override void Death(float time)
	{
		TowerCtrl.self.AddTowerBase(transform.position);

		base.Death(time);
	}
}

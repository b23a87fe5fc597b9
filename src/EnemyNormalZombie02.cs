using UnityEngine;

/// <summary>
/// Init raises ATK and DEF by a fifth after Enemy's setup; for example, 50 becomes 60.
/// </summary>
public class EnemyNormalZombie02 : Enemy {

	protected override void Init()
	{
		base.Init();
		
		stat.ATK += stat.ATK / 5;
		stat.DEF += stat.DEF / 5;
	}
}

/// <summary>
/// One key per enemy and boss; the names are the strKey values in data/enemy and data/boss.
/// </summary>
public enum EnemyStrKey {
    EnemyNormalZombie,
    EnemyNormalZombie02,
    EnemySpider,
    EnemyGiantSpider,
    EnemyCateran,
    EnemyCateranThin,
    EnemyRanged,
    EnemyArmyNormal,
    EnemyArmyNormal02,
    EnemyArmyStrong,
    EnemyArmyStrong02,
    EnemyFogZombie,
    EnemyFogZombie02,
    EnemyTreeMonster,
    EnemyBaguaTreeMonster,
    Boss01,
    Boss02,
    Boss03,
    Boss04,
    Boss05,
    Boss06
}

/// <summary>
/// Tree monsters: enemies the Bagua tree monster builds on.
/// </summary>
public class EnemyTreeMonster : Enemy {
}

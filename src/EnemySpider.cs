/*
 * Adds nothing to Enemy, so it keeps the base melee behaviour.
 */
using UnityEngine;

public class EnemySpider : Enemy {

}

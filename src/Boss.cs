using UnityEngine;

/// <summary>
/// A level's last enemy. It keeps its own stats from data/boss instead of taking the level's
/// values; only the level's force is added, as for every enemy.
/// </summary>
public class Boss : Enemy {

    public void Init(StatEnemy s) {
        stat = s;
        stat.force += GameCtrl.self.level.force;

        InitPerCent();
        baseStat = stat;

        nav = GetComponent<NavMeshAgent>();
        nav.stoppingDistance = baseStat.ATKRange;
        nav.enabled = true;

        Init();
    }
}

/*
 * A build slot that holds at most one tower. BuildTower creates the tower under it, starts its
 * Init and records build achievements, and it refuses when a tower is already present.
 */
using UnityEngine;

public class TowerBase : MonoBehaviour {

    public Tower tower;

    private TowerCtrl mCtrl;

    private BoxCollider mCol;

    private TowerCtrl ctrl {
        get {
            if (mCtrl == null)
                mCtrl = TowerCtrl.self;
            return mCtrl;
        }
    }
    private BoxCollider col {
        get {
            if (mCol == null)
                mCol = GetComponent<BoxCollider>();
            return mCol;
        }
    }
    public bool BuildTower(Tower t, StatTower stat) {
        if (tower == null) {
            tower = KMTools.AddChild<Tower>(gameObject, t, false, false);
            tower.Init(stat);
            AchievementCtrl.curAch.buildTowers ++;
            AchievementCtrl.curAch.dontBuildTowerInLevels = 1;      
            return true;
        }
        return false;
    }

    void Start() {     
    }

    void Update() {
        if (Time.frameCount % 30 == 0) {
            // Every 30th frame the slot's own collider is switched off while the slot is occupied,
            // so placement raycasts stop hitting it. Once the tower is destroyed and reads as
            // null, the slot becomes clickable again.
            collider.enabled = tower == null;
        }
    }

    public void ChangeColliderSize(Vector3 size) {
        if (col.size != size)
            col.size = size;
    }
}

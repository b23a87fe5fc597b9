using UnityEngine;

/// <summary>
/// Added by a new tower: plays TowerCtrl's build effect on it for the half second the tower waits
/// before it joins the battle, then removes itself.
/// </summary>
public class EffectTowerBuild : MonoBehaviour {

    void Start() {
        GameObject effect = KMTools.AddGameObj(gameObject, TowerCtrl.self.effectBuildTower);
        Destroy(effect, 0.5f);
        Destroy(this);
    }
}

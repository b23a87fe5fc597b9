using UnityEngine;

/// <summary>
/// The menu camera showing the model that UpgradeCtrl puts up.
/// </summary>
public class MenuTowerCamera : MonoBehaviour {
    /// <summary>
    /// UpgradeCtrl knows which tower is shown; its own upgrade does the work.
    /// </summary>
    public void BtnUpgradeTower() {
        UpgradeCtrl.self.SendMessage("BtnUpgrade");
    }
}

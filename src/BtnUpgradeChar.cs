/*
 * Upgrades the character while it is below level 30 and GM allows spending its needed experience.
 * It then saves and redraws the character info.
 */
using UnityEngine;

public class BtnUpgradeChar : MonoBehaviour
{

    public MenuChar ctrl;

    void OnClick()
    { 
        var stat = GM.getStatChar;

        // At level 30 or above the click does nothing, not even the log.
        if (stat.level < 30)
            if (GM.CanUpgrade(stat.needEXP))
            {
                GM.UpgradeChar();
                GM.UpgradeEvent(stat.needEXP);
                GM.SavePlayerData();

                ctrl.DisplayCharInfo();
            }
            else
            {
                Debug.Log("经验点不足");
            }
    }
}

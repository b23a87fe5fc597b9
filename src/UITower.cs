/*
 * Tower icon that forwards clicks to UpgradeCtrl only while unlocked, and supplies stats looked up
 * by the key's text.
 */
using UnityEngine;

public class UITower : MonoBehaviour {

    public StrKeyForTower key;
    public string towerStrKey
    {
        get
        {
            return key.ToString();
        }
    }
    public bool isUnlock;
    public GameObject modelPrefab;

    protected StatTower mStat;
    public StatTower stat
    {
        get
        {
            if (mStat == null)
            {
                mStat = GM.FindTowerStat(towerStrKey);
            }
            // Fetches again when GM's level for this tower differs from the cached one, e.g. after
            // an upgrade.
            if (mStat.level != GM.FindTLevelByStrKey(towerStrKey))
            {
                mStat = GM.FindTowerStat(towerStrKey);
            }
            return mStat;
        }
    }

    void OnClick()
    {
        if (isUnlock)
        {
            UpgradeCtrl.self.BtnUITower(this);
        }
    }

}

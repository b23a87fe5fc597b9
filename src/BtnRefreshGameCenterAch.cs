/*
 * Re-sends all achievements through AchievementCtrl when clicked.
 */
using UnityEngine;

public class BtnRefreshGameCenterAch : MonoBehaviour {

	void OnClick ()
    {
        AchievementCtrl.RefreshAllAch();
	}
}

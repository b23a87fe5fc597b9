/*
 * Opens the Game Center achievements view through GameCenterManager when clicked.
 */
using UnityEngine;

public class BtnShowAchievementByGameCenter : MonoBehaviour {

	void OnClick ()
    {
        GameCenterManager.Instance.ShowAchievements();
	}
}

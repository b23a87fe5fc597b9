// Stand-in for the Game Center plug-in's GameCenterManager, for running the game's scripts without Game Center.
using System.Collections.Generic;
using UnityEngine;

public class GameCenterManager {
    static GameCenterManager mInstance;

    // Achievement id -> percent complete, as last reported.
    public Dictionary<string, float> achievements = new Dictionary<string, float>();
    public bool achievementsShown;

    public static GameCenterManager Instance {
        get {
            if (mInstance == null) mInstance = new GameCenterManager();
            return mInstance;
        }
    }

    public void ShowAchievements() {
        achievementsShown = true;
        Debug.Log("GameCenter: achievements");
    }

    public void ReportAchievement(string id, float percent) {
        achievements[id] = percent;
        Debug.Log("GameCenter: " + id + " " + percent.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%");
    }
}

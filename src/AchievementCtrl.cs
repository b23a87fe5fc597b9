using UnityEngine;
using System.Reflection;

/// <summary>
/// Local achievements: the table from data/achievement, and for the selected save slot the
/// progress counters and each achievement's done/got state, kept in PlayerPrefs under the slot's
/// key.
/// </summary>
public static class AchievementCtrl {
    private const string addressAch = "data/achievement";

    public static AchievementProgress curAch = new AchievementProgress();

    private static AchievementParam[] achs = new AchievementParam[0];
    private static AchievementState achState = new AchievementState(0);
    private static string playerKey = string.Empty;
    private static FieldInfo[] counters = typeof(AchievementProgress).GetFields();

    public static AchievementParam[] GetAchTarget { get { return achs; } }
    public static AchievementState GetAchState { get { return achState; } }

    /// <summary>
    /// Reads the table; index i of the table is achievement i.
    /// </summary>
    public static void LoadLocalAch() {
        achs = ReadFileTool.AddressToClasses<AchievementParam>(addressAch);
        achState = new AchievementState(achs.Length);
    }

    public static void SelectPlayer(string playerPrefsName) {
        playerKey = playerPrefsName;
    }

    /// <summary>
    /// Loads the selected slot's counters and states.
    /// </summary>
    public static void Init() {
        foreach (FieldInfo f in counters) {
            f.SetValue(curAch, PlayerPrefs.GetInt(playerKey + "ach" + f.Name, 0));
        }
        for (int i = 0; i < achs.Length; i++) {
            achState.isDone[i] = PlayerPrefs.GetInt(playerKey + "achDone" + i, 0);
            achState.isGot[i] = PlayerPrefs.GetInt(playerKey + "achGot" + i, 0);
        }
    }

    /// <summary>
    /// Checks the counters raised in battle; hard levels are counted again by the caller.
    /// </summary>
    public static void InitByMenuStart() {
        curAch.hardLevels = 0;
        RefreshAllAch();
    }

    public static void SaveAchievement() {
        foreach (FieldInfo f in counters) {
            PlayerPrefs.SetInt(playerKey + "ach" + f.Name, (int)f.GetValue(curAch));
        }
        for (int i = 0; i < achs.Length; i++) {
            PlayerPrefs.SetInt(playerKey + "achDone" + i, achState.isDone[i]);
            PlayerPrefs.SetInt(playerKey + "achGot" + i, achState.isGot[i]);
        }
    }

    /// <summary>
    /// Starts the selected slot's achievements afresh.
    /// </summary>
    public static void SaveNull() {
        curAch = new AchievementProgress();
        achState = new AchievementState(achs.Length);
        SaveAchievement();
    }

    /// <summary>
    /// Keeps the counter in the slot (callers raise it after their save), marks the achievement
    /// done once it reaches the target, and reports its progress to Game Center.
    /// </summary>
    public static void RefreshAch(int achIndex) {
        AchievementParam ap = achs[achIndex];
        int count = (int)typeof(AchievementProgress).GetField(ap.counter).GetValue(curAch);
        PlayerPrefs.SetInt(playerKey + "ach" + ap.counter, count);
        if (achState.isDone[achIndex] == 0 && count >= ap.target) {
            achState.isDone[achIndex] = 1;
            SaveAchievement();
        }
        float percent = achState.isDone[achIndex] == 1 ? 100f : count * 100f / ap.target;
        GameCenterManager.Instance.ReportAchievement("ach" + ap.index, percent);
    }

    public static void RefreshAllAch() {
        for (int i = 0; i < achs.Length; i++) {
            RefreshAch(i);
        }
    }

    /// <summary>
    /// Records the award as got; the caller (UIAchievement.BtnGet) has added it to the save.
    /// </summary>
    public static void GotEvent(int achIndex) {
        achState.isGot[achIndex] = 1;
        SaveAchievement();
    }
}

/// <summary>
/// The counters the achievements check (AchievementParam.counter names one of these fields).
/// </summary>
public class AchievementProgress {
    public int kills;
    public int buildTowers;
    // A flag, set to 1 once a tower is built.
    public int dontBuildTowerInLevels;
    public int levels;
    public int hardLevels;
    public int charLevel;
    public int allCharsLevels;
    public int upgradeEquipCount;
    public int upgradeEquipFails;
}

/// <summary>
/// One achievement: its index, description, the copper, gold and EXP it awards, and the
/// AchievementProgress counter that must reach target for it to be done.
/// </summary>
[System.Serializable]
public class AchievementParam {
    public int index;
    public string desc;
    public int copper;
    public int gold;
    public int EXP;
    public string counter;
    public int target;
}

/// <summary>
/// One stage: its name, order, the enemies it sends (keys of data/enemy, in spawn order) and its
/// boss (a key of data/boss). ATK, DEF, HP, EXP and copper replace the spawned enemies' own values;
/// force is added to theirs. Winning it unlocks the tower unlockTower names (a StrKeyForTower; empty
/// for none).
/// </summary>
[System.Serializable]
public class StatLevel {
    public string level;
    public int levelIndex;
    public string[] enemies;
    public string boss;
    public float force;
    public int ATK;
    public int DEF;
    public int HP;
    public int EXP;
    public int copper;
    public string unlockTower;

    public StatLevel Copy() {
        return (StatLevel)MemberwiseClone();
    }
}

/// <summary>
/// Layer masks for physics queries. Layers: 8 player side (hero, towers, toy robots), 9 enemies,
/// 10 loot, 11 tower bases, 12 ground.
/// </summary>
public static class LayerMaskCtrl {
    public static int playerLM;
    public static int enemyLM;
    public static int lootLM;
    public static int TBaseLM;
    public static int groundLM;

    public static void Init() {
        playerLM = 1 << 8;
        enemyLM = 1 << 9;
        lootLM = 1 << 10;
        TBaseLM = 1 << 11;
        groundLM = 1 << 12;
    }
}

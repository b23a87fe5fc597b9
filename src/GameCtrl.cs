using UnityEngine;

/// <summary>
/// Runs a level: puts the hero at the level's start point, sends the level's enemies and then its
/// boss, and ends the battle in a win (every enemy dead) or a loss (the hero dead).
/// </summary>
public class GameCtrl : MonoBehaviour {

    public static GameCtrl self;

    public StatLevel level;

    public Char character;

    public bool isDragIcon;

    public Char heroPre;

    // Seconds before the first enemy, and between two enemies.
    public float firstCreateTime = 3f;

    public float createInterval = 4f;

    public GameObject winPanel;

    public GameObject losePanel;

    // The level's object, found by its stage class named after the level: InitLevel_1_1 has _Level_1_1.
    protected _Level_Base levelBase;

    // Index of the next enemy of level.enemies; at their end the boss comes.
    protected int createIndex;

    protected bool isAllCreated;

    protected bool isOver;

    void Awake() {
        self = this;
        level = GM.GetStatLevel();
        levelBase = (_Level_Base)FindObjectOfType(System.Type.GetType(GM.currentLevelName.Replace("Init", "_")));

        character = (Char)Instantiate(heroPre, levelBase.charStartPos.position, Quaternion.identity);
        character.Init(HeroStat());

        GM.gameData = new GameSceneData();
        gameObject.AddComponent<AppPauseEvent>();
    }

    void Start() {
        InvokeRepeating("CreateNext", firstCreateTime, createInterval);
    }

    void Update() {
        if (isOver) {
            return;
        }
        if (character.state == CharState.Death) {
            Lose();
        } else if (isAllCreated && EnemyCtrl.self.enemys.Count == 0) {
            Win();
        }
    }

    /// <summary>
    /// The stats of the hero's level with every worn piece of equipment added.
    /// </summary>
    protected StatChar HeroStat() {
        StatChar s = GM.getStatChar;
        foreach (EquipType et in System.Enum.GetValues(typeof(EquipType))) {
            StatEquip e = GM.GetEquipped(et);
            if (e != null) {
                s.HP += e.HP;
                s.MP += e.MP;
                s.ATK += e.ATK;
                s.DEF += e.DEF;
                s.moveSpeed += e.moveSpeed;
                s.hitRecover += e.hitRecover;
                s.force += e.force;
                s.MPRecover += e.MPRecover;
            }
        }
        return s;
    }

    /// <summary>
    /// Sends the next enemy of the level at the next spawn point, or the boss after the last one.
    /// </summary>
    void CreateNext() {
        if (createIndex < level.enemies.Length) {
            Enemy e = EnemyCtrl.self.CreateEnemy(GM.FindEnemyStat(level.enemies[createIndex]), levelBase.OrderPos());
            if (e != null) {
                GUICtrl.self.enemyAmount++;
            }
            createIndex++;
        } else {
            if (EnemyCtrl.self.CreateBoss(GM.FindBossStat(level.boss), levelBase.OrderPos()) != null) {
                GUICtrl.self.enemyAmount++;
            }
            isAllCreated = true;
            CancelInvoke("CreateNext");
        }
    }

    /// <summary>
    /// The score is the hero's HP left in percent (at least 1); the best score of the level and
    /// difficulty is kept, and the EXP earned and the level's tower go into the save.
    /// </summary>
    void Win() {
        isOver = true;
        int score = Mathf.CeilToInt(character.baseStat.HPPercent * 100);
        if (score > GM.LoadLevelScore()) {
            GM.SaveLevelScore(score);
        }
        GM.AddEXP(GUICtrl.self.EXP);
        if (!string.IsNullOrEmpty(level.unlockTower)) {
            GM.UnlockTower((StrKeyForTower)System.Enum.Parse(typeof(StrKeyForTower), level.unlockTower));
        }
        GM.SavePlayerData();
        GM.LogGameEvent(GM.CZGameEvent.LevelWinAt);
        KMTools.SetActive(winPanel, true);
    }

    void Lose() {
        isOver = true;
        CancelInvoke("CreateNext");
        GM.LogGameEvent(GM.CZGameEvent.LevelLoseAt);
        KMTools.SetActive(losePanel, true);
    }
}

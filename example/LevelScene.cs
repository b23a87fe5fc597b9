/*
 * Builds a level's battle scene from code. Build makes two cameras, the level object with its
 * field, the music, the controllers and the battle screen, then hands the tower, enemy and plot
 * builders their parts. Most helpers configure an object, pass it to Make.Prefab, and store the
 * result in a controller field, so every controller gets its references at build time. The level
 * name drives the rest: "InitLevel_1_1" names the scene "GameScene_1_1" and the level class
 * "_Level_1_1". Tower and enemy objects are named after their keys, and those names are later
 * parsed back into keys or looked up as class names.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle scenes, one a level, each named after its level (InitLevel_1_1 is played in GameScene_1_1).
/// Each holds its level object (_Level_1_1 ..., which GameCtrl finds by its class), the battle's
/// controllers, the battle screen and the prefabs of hero, towers, enemies and bosses.
/// The field lies at world x, z in 0..100 (seen from above, the same screen x, y); the battle screen's
/// widgets are right of it, at screen x 150 and more.
/// </summary>
public static class LevelScene {
    /// <summary>
    /// Layer indices: the hero, towers and the toy robot share playerLayer, while enemies, loot
    /// (copper and potions), tower bases and the ground each get a layer of their own.
    /// </summary>
    const int playerLayer = 8, enemyLayer = 9, lootLayer = 10, baseLayer = 11, groundLayer = 12;

    /// <summary>
    /// Swaps only the prefix, so "InitLevel_2_3" gives "GameScene_2_3"; a name without "InitLevel"
    /// comes back unchanged.
    /// </summary>
    public static string SceneOf(string levelName) {
        return levelName.Replace("InitLevel", "GameScene");
    }

    /// <summary>
    /// Everything is made at the scene root (parent null) except the battle screen's widgets and
    /// the plot, which hang under UIRoot.
    /// </summary>
    public static void Build(string levelName) {
        // The main camera sits 30 above the field's centre (50, 0, 50), and its two-node path
        // moves it 5 along x, from (50, 30, 50) to (55, 30, 50).
        Camera cam = Make.Obj(null, "Camera", 50, 30, 50).AddComponent<Camera>();
        cam.gameObject.tag = "MainCamera";
        iTweenPath path = cam.gameObject.AddComponent<iTweenPath>();
        path.pathName = "path";
        path.nodes = new List<Vector3> { new Vector3(50, 30, 50), new Vector3(55, 30, 50) };
        cam.gameObject.AddComponent<CameraMove>();
        // A second camera, turned around the field's centre by mouse drags.
        OrbitCam orbit = Make.Add<Camera>(null, "OrbitCam").gameObject.AddComponent<OrbitCam>();
        // The pivot is an empty object on the ground at the field's centre, so the orbit turns
        // around (50, 0, 50).
        orbit.target = Make.Obj(null, "FieldCenter", 50, 0, 50).transform;

        // Replacing "Init" with "_" turns "InitLevel_1_1" into "_Level_1_1", the class that Level
        // attaches.
        Level(levelName.Replace("Init", "_"));

        BGMusic music = Make.Add<BGMusic>(null, "BGMusic");
        music.gameObject.AddComponent<AudioSource>();
        music.bgMusic01 = Make.Sound("bg_music_01");
        music.bgMusic02 = Make.Sound("bg_music_02");
        music.bgMusic03 = Make.Sound("bg_music_03");

        GameObject ui = Make.Obj(null, "UIRoot");
        ui.AddComponent<UIPanel>();
        GameCtrl game = Make.Add<GameCtrl>(null, "GameCtrl");
        game.heroPre = Hero();
        // Both result panels offer the menu and a retry, and the retry reloads this level's own
        // scene as given by SceneOf.
        game.winPanel = Result(ui, "PnlWin", "You win!", SceneOf(levelName));
        game.losePanel = Result(ui, "PnlLose", "You lose...", SceneOf(levelName));

        GUICtrl gui = Make.Add<GUICtrl>(ui, "GUICtrl");
        // The three counters share y 200, 100 apart, and start with empty text.
        gui.labKills = Make.Label(gui.gameObject, "LabKills", "", 150, 200);
        gui.labEXP = Make.Label(gui.gameObject, "LabEXP", "", 250, 200);
        gui.labCopper = Make.Label(gui.gameObject, "LabCopper", "", 350, 200);
        gui.tblTowerIcon = Make.Add<UITable>(ui, "TblTowerIcon", 150, 150);
        GUISelectTowerCtrl choice = Make.Add<GUISelectTowerCtrl>(ui, "GUISelectTowerCtrl");
        // The choice panel starts hidden; the UIButtonTween on the chooser object takes it as its
        // tween target, and GUICtrl keeps that tween.
        GameObject choicePanel = Make.Hidden(choice.gameObject, "PnlSelectTower", 400, 150);
        gui.tweenSelectTower = choice.gameObject.AddComponent<UIButtonTween>();
        gui.tweenSelectTower.tweenTarget = choicePanel;
        choice.table = Make.Add<UITable>(choicePanel, "TblSelect");
        Make.Button(choicePanel, "BtnOK", 0, -250);
        // The choice option is built at the root with its label 50 to the right, and the scene
        // keeps it only as the prefab in choice.selectPre.
        UICheckbox select = Make.Button<UICheckbox>(null, "SelectTower");
        Make.Label(select.gameObject, "Label", "", 50, 0);
        choice.selectPre = Make.Prefab(select);

        HUDCtrl hud = Make.Add<HUDCtrl>(ui, "HUDRoot");
        hud.gameObject.AddComponent<HUDRoot>();
        // Follow, the HP bar and TxtHUD are made outside UIRoot and handed to HUDCtrl only as
        // prefabs.
        FollowTarget follow = new GameObject("Follow").AddComponent<FollowTarget>();
        follow.grid = Make.Obj(follow.gameObject, "Grid").transform;
        hud.followPre = Make.Prefab(follow);
        hud.HPBarPre = Make.Prefab(Make.Slider(null, "HPBar"));
        TxtHUD txt = new GameObject("TxtHUD").AddComponent<TxtHUD>();
        txt.gameObject.AddComponent<HUDText>();
        hud.txtHUDPre = Make.Prefab(txt);

        LootCtrl loot = Make.Add<LootCtrl>(null, "LootCtrl");
        // Copper lies in lootLayer with a box collider, the same setup the witch staff's potions
        // get.
        Loot copper = new GameObject("Copper").AddComponent<Loot>();
        copper.gameObject.layer = lootLayer;
        copper.gameObject.AddComponent<BoxCollider>();
        loot.copperPre = Make.Prefab(copper);

        BuildTowers();
        BuildEnemies();
        BuildPlot(ui);
    }

    /// <summary>
    /// A level: hero start, enemy spawn points, six tower bases and the ground; all levels share the
    /// layout. Bases 5 and 6 stand 4 apart, within reach of the speed-up ring and the healing field.
    /// </summary>
    static void Level(string name) {
        // The component is the class whose name matches the level object's name, looked up in the
        // assembly that holds _Level_Base. That class must exist there and derive from
        // _Level_Base, or the cast cannot hold.
        GameObject go = Make.Obj(null, name);
        _Level_Base level = (_Level_Base)go.AddComponent(typeof(_Level_Base).Assembly.GetType(name));
        level.charStartPos = Make.Obj(go, "CharStartPos", 20, 0, 50).transform;
        // Three spawn points stand at x 90 with z 40, 50 and 60, on the far side of the field from
        // the hero's start at (20, 0, 50).
        for (int i = 0; i < 3; i++) level.enemyCreatePos.Add(Make.Obj(go, "SpawnPoint" + (i + 1), 90, 0, 40 + i * 10).transform);
        for (int i = 0; i < 6; i++) {
            // Two rows of three: x is 40 + (i / 2) * 15, and z is 44 or 56 by i % 2, except for i
            // == 5. So i = 0..3 give (40, 44), (40, 56), (55, 44) and (55, 56), i = 4 gives (70,
            // 44), and i = 5 is pulled to (70, 48) instead of (70, 56).
            GameObject tb = Make.Obj(go, "TowerBase" + (i + 1), 40 + i / 2 * 15, 0, i == 5 ? 48 : 44 + i % 2 * 12);
            tb.layer = baseLayer;
            BoxCollider box = tb.AddComponent<BoxCollider>();
            // A 3 by 3 pad, 0.5 high; its centre at y 0.25 puts its bottom face on the ground.
            box.size = new Vector3(3, 0.5f, 3);
            box.center = new Vector3(0, 0.25f, 0);
            tb.AddComponent<TowerBase>();
        }
        level.ground = Make.Add<Ground>(go, "Ground");
        level.ground.gameObject.layer = groundLayer;
        BoxCollider ground = level.ground.gameObject.AddComponent<BoxCollider>();
        // The ground box is 1 thick and centred at y -0.5, so its top face lies at y 0 across x
        // and z 0..100.
        ground.size = new Vector3(100, 1, 100);
        ground.center = new Vector3(50, -0.5f, 50);
    }

    /// <summary>
    /// A hidden panel at (300, 50) holding the text, a button to the Menu scene, and a retry button
    /// 100 to its right that loads scene.
    /// </summary>
    static GameObject Result(GameObject ui, string name, string text, string scene) {
        GameObject go = Make.Hidden(ui, name, 300, 50);
        Make.Label(go, "Lbl", text);
        Make.Button<UIBtnLoadScene>(go, "BtnToMenu", 0, -50).sceneName = "Menu";
        Make.Button<UIBtnLoadScene>(go, "BtnRetry", 100, -50).sceneName = scene;
        return go;
    }

    /// <summary>
    /// The hero prefab: player layer, a capsule collider, an idle clip, and a HUD anchor 2.5 above
    /// its root.
    /// </summary>
    static Char Hero() {
        GameObject go = new GameObject("Hero");
        go.layer = playerLayer;
        go.AddComponent<CapsuleCollider>();
        Make.Clips(go, "idle");
        Char hero = go.AddComponent<Char>();
        go.AddComponent<CharacterHUD>().HUDPos = Make.Obj(go, "HUDPos", 0, 2.5f, 0).transform;
        return Make.Prefab(hero);
    }

    /// <summary>
    /// TowerCtrl with its icon, base and effect prefabs, and one tower prefab per key with its shot.
    /// </summary>
    static void BuildTowers() {
        TowerCtrl ctrl = Make.Add<TowerCtrl>(null, "TowerCtrl");
        ctrl.gameObject.AddComponent<AudioSource>();
        ctrl.audios = new AudioClip[] { Make.Sound("Tower_Disappear"), Make.Sound("Tower_Build") };
        ctrl.effectBuildTower = Make.Prefab(new GameObject("EffectBuildTower"));
        ctrl.effectHealth = Make.Prefab(new GameObject("EffectHealth").AddComponent<ParticleSystem>());
        ctrl.effectLifeTime = Make.Prefab(new GameObject("EffectLifeTime").AddComponent<ParticleSystem>());
        ctrl.selectSprPre = Make.Prefab(Make.Sprite(null, "SelectSpr", "icon_select"));
        ctrl.lackMPTowerSprPre = Make.Prefab(Make.Sprite(null, "LackMP", "icon_lack_mp").gameObject);
        // A standalone base prefab for TowerCtrl, with the same layer and box size as the level's
        // bases but without their 0.25 centre offset.
        TowerBase tb = new GameObject("TowerBase").AddComponent<TowerBase>();
        tb.gameObject.layer = baseLayer;
        tb.gameObject.AddComponent<BoxCollider>().size = new Vector3(3, 0.5f, 3);
        ctrl.towerBasePrefab = Make.Prefab(tb);

        // One hit effect prefab is shared by every shot that takes one and by the bola tower.
        GameObject effectHit = Make.Prefab(new GameObject("EffectHit"));
        // The order of this array is used below: the casts take towers[1], [3], [4], [7], [8] and
        // [12] as Bola, Telsa, FireDragon, ToyHouse, WitchStaff and the Tower0009 shot holder, so
        // reordering it breaks those lines. T_PowederKag serves two keys, T0107 and T0114, each
        // with a different shot.
        Tower[] towers = {
            Tower<T_CrossBow>(StrKeyForTower.T0101_CrossBow, Shot<ProjectileT0001>(effectHit)),
            Tower<T_Bola>(StrKeyForTower.T0102_Bola, null),
            Tower<T_Ice>(StrKeyForTower.T0103_Ice, Shot<ProjectileT0003>(effectHit)),
            Tower<T_Telsa>(StrKeyForTower.T0104_Telsa, null),
            Tower<T_FireDragon>(StrKeyForTower.T0105_FireDragon, Shot<P_T_FireDragon>(null)),
            Tower<T_Mortar>(StrKeyForTower.T0106_Mortar, Shot<ProjectileT0002>(effectHit)),
            Tower<T_PowederKag>(StrKeyForTower.T0107_PowederKag, Shot<ProjectileT0006>(effectHit)),
            Tower<T_ToyHouse>(StrKeyForTower.T0108_ToyHouse, null),
            Tower<T_WitchStaff>(StrKeyForTower.T0109_WitchStaff, null),
            Tower<T_Denfence>(StrKeyForTower.T0110_Denfence, null),
            Tower<Tower0007>(StrKeyForTower.T0111_Quicken, Shot<ProjectileT0007>(effectHit)),
            Tower<Tower0008>(StrKeyForTower.T0112_Vertigo, Shot<ProjectileT0008>(effectHit)),
            Tower<Tower0009>(StrKeyForTower.T0113_Recover, Shot<ProjectileT0009>(effectHit)),
            Tower<T_PowederKag>(StrKeyForTower.T0114_ChaosKag, Shot<ProjectileT0004>(effectHit))
        };
        ((T_Bola)towers[1]).effectHit = effectHit;
        // The breath and the healing field reach around them; the other shots keep the default size.
        towers[4].projectilePre.speed = 5;
        towers[4].projectilePre.radius = 1.5f;
        towers[12].projectilePre.radius = 4;
        LineRenderer lightning = new GameObject("Lightning").AddComponent<LineRenderer>();
        // The Telsa tower's bolt is a LineRenderer drawn with the "Lightning" shader, kept as a
        // prefab.
        lightning.material = new Material(Shader.Find("Lightning"));
        ((T_Telsa)towers[3]).lightningPre = Make.Prefab(lightning);
        ((T_ToyHouse)towers[7]).robotPre = Robot();
        // The witch staff gets a second fire point 1 to the right of its root, plus one potion
        // prefab for each of the two PotionType values used here.
        T_WitchStaff witch = (T_WitchStaff)towers[8];
        witch.firePoint2 = Make.Obj(witch.gameObject, "FirePoint2", 1, 0, 0).transform;
        witch.potionHPPre = Potion("PotionHP", PotionType.HP);
        witch.potionMPPre = Potion("PotionMP", PotionType.MP);

        ctrl.towerIconPrefab = new List<TowerIcon>();
        // Each tower gets one icon. The value Make.Prefab returns for the tower is not kept here;
        // icon.towerPrefab holds the tower object itself.
        foreach (Tower t in towers) {
            Make.Prefab(t);
            TowerIcon icon = Make.Button<TowerIcon>(null, "Icon_" + t.gameObject.name);
            // Tower<T> named the object key.ToString(), so parsing that name gives the key back; a
            // name that is not a StrKeyForTower member makes Enum.Parse throw.
            icon.key = (StrKeyForTower)System.Enum.Parse(typeof(StrKeyForTower), t.gameObject.name);
            icon.towerPrefab = t;
            Make.Sprite(icon.gameObject, "Icon", t.gameObject.name);
            // The cooldown fill is a 40 by 40 sprite laid over the icon.
            UIFilledSprite fill = Make.Add<UIFilledSprite>(icon.gameObject, "Fill");
            fill.spriteName = "icon_cooldown";
            fill.transform.localScale = new Vector3(40, 40, 1);
            ctrl.towerIconPrefab.Add(Make.Prefab(icon));
        }
    }

    /// <summary>
    /// A tower prefab: the script (which brings its HUD and collider), its animation, sounds, fire
    /// point and a rim-shaded model that tints while it is being placed.
    /// </summary>
    static Tower Tower<T>(StrKeyForTower key, Projectile shot) where T : Tower {
        // The object's name is the key's text, which the icon loop in BuildTowers parses back into
        // the key.
        GameObject go = new GameObject(key.ToString());
        go.layer = playerLayer;
        Make.Clips(go, "attack01", "attack", "idle", "dead");
        // T is added before the lines that follow because its HUD comes with it; called any
        // earlier, GetComponent<TowerHUD> would find nothing.
        T t = go.AddComponent<T>();
        go.AddComponent<TowerAnim>();
        go.AddComponent<AudioSource>();
        // Shots leave 2 above the tower's root and the HUD sits 3 above it; shot stays null for
        // towers built without one.
        t.firePoint = Make.Obj(go, "FirePoint", 0, 2, 0).transform;
        t.GetComponent<TowerHUD>().HUDPos = Make.Obj(go, "HUDPos", 0, 3, 0).transform;
        t.soundATK = Make.Sound("tower_attack");
        t.projectilePre = shot;
        Make.Obj(go, "Model").AddComponent<Renderer>().material = new Material(Shader.Find("Hedgehog Team/Rim"));
        return t;
    }

    /// <summary>
    /// The object is named after the projectile class. hitEffect is used only when the shot is a
    /// ProjectileTower; other shots ignore it.
    /// </summary>
    static Projectile Shot<T>(GameObject hitEffect) where T : Projectile {
        T p = new GameObject(typeof(T).Name).AddComponent<T>();
        ProjectileTower pt = p as ProjectileTower;
        if (pt != null) pt.ATKEffectPre = hitEffect;
        return Make.Prefab(p);
    }

    /// <summary>
    /// The toy house's robot: player layer like the towers, walk and attack clips, a fire point 1
    /// up and 1 forward, and its NavMeshAgent disabled in the prefab.
    /// </summary>
    static ToyRobot Robot() {
        GameObject go = new GameObject("ToyRobot");
        go.layer = playerLayer;
        go.AddComponent<CapsuleCollider>();
        go.AddComponent<NavMeshAgent>().enabled = false;
        Make.Clips(go, "attack01", "idle", "walk", "dead");
        ToyRobot r = go.AddComponent<ToyRobot>();
        go.AddComponent<CharAnimation>();
        r.firePoint = Make.Obj(go, "FirePoint", 0, 1, 1).transform;
        go.AddComponent<TowerHUD>().HUDPos = Make.Obj(go, "HUDPos", 0, 2, 0).transform;
        return Make.Prefab(r);
    }

    /// <summary>
    /// Potions lie in lootLayer with a box collider, like copper, and pType decides which of the
    /// two a potion is.
    /// </summary>
    static PotionFormWitchStaff Potion(string name, PotionType type) {
        PotionFormWitchStaff p = new GameObject(name).AddComponent<PotionFormWitchStaff>();
        p.gameObject.layer = lootLayer;
        p.gameObject.AddComponent<BoxCollider>();
        p.pType = type;
        return Make.Prefab(p);
    }

    /// <summary>
    /// EnemyCtrl with one prefab per enemy key (the class of the same name) and the six bosses.
    /// </summary>
    static void BuildEnemies() {
        EnemyCtrl ctrl = Make.Add<EnemyCtrl>(null, "EnemyCtrl");
        // One plain projectile prefab, shared by every ranged enemy.
        Projectile shot = Make.Prefab(new GameObject("EnemyShot").AddComponent<Projectile>());
        // Walks every EnemyStrKey. Names starting with "Boss" all become the Boss class with no
        // shot; any other name must match an Enemy class in Enemy's assembly, or GetType returns
        // nothing for it.
        foreach (EnemyStrKey key in System.Enum.GetValues(typeof(EnemyStrKey))) {
            string name = key.ToString();
            if (name.StartsWith("Boss")) {
                ctrl.allBossPre.Add((Boss)Enemy(typeof(Boss), key, null));
            } else {
                ctrl.allEnemyPre.Add(Enemy(typeof(Enemy).Assembly.GetType(name), key, shot));
            }
        }
    }

    /// <summary>
    /// The enemy prefab, named after its key. Its capsule and HUD are looked up right after
    /// AddComponent(type), so the type must bring both.
    /// </summary>
    static Enemy Enemy(System.Type type, EnemyStrKey key, Projectile shot) {
        GameObject go = new GameObject(key.ToString());
        go.layer = enemyLayer;
        Make.Clips(go, "attack01", "attack02", "idle", "walk", "run", "dead", "underAttack");
        Enemy e = (Enemy)go.AddComponent(type);
        // The body stands on its pivot (the feet), as the shots aim 1.5 above it.
        e.GetComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
        go.AddComponent<EnemyAnim>();
        go.AddComponent<AudioSource>();
        e.key = key;
        // Every enemy gets radius 1.5, a fire point 1 up and 1 forward, and a HUD anchor 2.5 above
        // its root.
        e.radius = 1.5f;
        e.firePoint = Make.Obj(go, "FirePoint", 0, 1, 1).transform;
        e.GetComponent<EnemyHUD>().HUDPos = Make.Obj(go, "HUDPos", 0, 2.5f, 0).transform;
        // Only EnemyRanged types keep the shared shot; for bosses, shot is null anyway.
        if (e is EnemyRanged) e.projectilePre = shot;
        e.soundWalk = Make.Sound("enemy_walk");
        e.soundAttack = Make.Sound("enemy_attack");
        e.soundUnderAttack = Make.Sound("enemy_hurt");
        e.soundDead = Make.Sound("enemy_dead");
        return Make.Prefab(e);
    }

    /// <summary>
    /// The plot at a level's start: speaker, head and message, a typed line, and a continue button.
    /// </summary>
    static void BuildPlot(GameObject ui) {
        // The plot sits at (300, -100) under UIRoot. The dialog button is 30 below its centre, and
        // the continue button is 150 to the right on the same line.
        ActionBase plot = Make.Add<ActionBase>(ui, "ActionBase", 300, -100);
        plot.plotRoot = Make.Obj(plot.gameObject, "PnlPlot");
        plot.dialog = Make.Button<DisplayDialog>(plot.plotRoot, "Dialog", 0, -30);
        plot.dialog.mLabel = Make.Label(plot.dialog.gameObject, "Text");
        plot.message = Make.Add<UIMessage>(plot.plotRoot, "Message");
        plot.message.charName = Make.Label(plot.message.gameObject, "CharName", "", 0, 60);
        plot.message.charHead = Make.Sprite(plot.message.gameObject, "CharHead", "", -100, 60);
        // One label: UIMessage sets the line, DisplayDialog types it.
        plot.message.message = plot.dialog.mLabel;
        // The bubble scales to the shared label, so it fits whatever line is shown.
        Make.Sprite(plot.message.gameObject, "Bubble", "dlg_bg").gameObject.AddComponent<UIScaleToWidget>().target = plot.message.message;
        Make.Button<BtnContinueGame>(plot.plotRoot, "BtnContinueGame", 150, -30);
    }
}

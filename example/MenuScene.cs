/*
 * Builds the menu scene from code. Build makes the camera, the purchase listener and UIRoot, then
 * the controllers, then the panels, and hands the upgrade, item, achievement and store panels to
 * their own builders. MenuCtrl keeps the main panels in menu.panels, and the bar's panel buttons
 * depend on that list's order. Shared objects are passed down rather than looked up: the unlock,
 * item, equipment and achievement controllers go to their builders, and the store reuses
 * menu.startToPanel, so BuildStore has to run after startToPanel is set. Level buttons carry the
 * scene names from LevelScene.SceneOf, which ties each one to its battle scene.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene Menu: save slots, level map, upgrades, items, achievements, store and offer wall.
/// Panels other than the save slots start hidden; MenuCtrl shows them.
/// </summary>
public static class MenuScene {
    public static void Build() {
        // The menu camera stands 100 above the origin.
        Make.Obj(null, "Camera", 0, 100, 0).AddComponent<Camera>().gameObject.tag = "MainCamera";
        Make.Obj(null, "KMChinamobileIAPListener").AddComponent<KMChinamobileIAPListener>();
        GameObject ui = Make.Obj(null, "UIRoot");
        ui.AddComponent<UIPanel>();

        // The controllers; IAPController reads MenuCtrl in its Awake, so MenuCtrl comes first.
        MenuCtrl menu = Make.Add<MenuCtrl>(ui, "MenuCtrl");
        menu.gameObject.AddComponent<AudioSource>();
        menu.gameObject.AddComponent<SoundCtrl>();
        // MenuDelegateCtrl sits on MenuCtrl's object and is handed MenuCtrl directly; its counter
        // label arrays are filled later, when the bar is built.
        MenuDelegateCtrl labels = menu.gameObject.AddComponent<MenuDelegateCtrl>();
        labels.ctrl = menu;
        Make.Add<IAPController>(ui, "IAPController");
        UnlockSkillCtrl unlock = Make.Add<UnlockSkillCtrl>(ui, "UnlockSkillCtrl");
        PropsCtrl props = Make.Add<PropsCtrl>(ui, "PropsCtrl");
        EquipCtrl equips = Make.Add<EquipCtrl>(ui, "EquipCtrl");
        LocalAchieveCtrl ach = Make.Add<LocalAchieveCtrl>(ui, "LocalAchieveCtrl");

        GameObject slots = Make.Obj(ui, "PnlSelectPlayer");
        GameObject map = Make.Hidden(ui, "PnlMap");
        GameObject upgrade = Make.Hidden(ui, "PnlUpgrade");
        GameObject items = Make.Hidden(ui, "PnlProps");
        GameObject achPanel = Make.Hidden(ui, "PnlAchievement");
        GameObject common = Make.Hidden(ui, "PnlCommon");
        // Order counts here: index 0 is the save slots, and 1 to 4 are map, upgrade, items and
        // achievements, which the bar's buttons read as panels[i + 1]. The bar itself is not in
        // the list.
        menu.panels = new List<GameObject> { slots, map, upgrade, items, achPanel };
        // startToPanel is the map; the store's close button reuses it.
        menu.startToPanel = map;
        menu.commonPanel = common;

        // Level map: six chapters of five levels, each played in its own scene.
        menu.AllBigLevels = new BigLevel[6];
        // Chapter c sits at x c * 150 and its levels step 50 downward. For example, chapter 3,
        // level 2 is the button "InitLevel_3_2" at (0, -50) inside BigLevel3, and it plays scene
        // "GameScene_3_2".
        for (int c = 0; c < 6; c++) {
            BigLevel big = Make.Add<BigLevel>(map, "BigLevel" + (c + 1), c * 150, 200);
            big.smallLevel = new BtnLevelSelect[5];
            for (int l = 0; l < 5; l++) {
                BtnLevelSelect b = Make.Button<BtnLevelSelect>(big.gameObject, "InitLevel_" + (c + 1) + "_" + (l + 1), 0, -l * 50);
                // The button's name doubles as its level name, so it has to keep the InitLevel_c_l
                // form that SceneOf rewrites.
                b.levelName = b.gameObject.name;
                b.sceneName = LevelScene.SceneOf(b.levelName);
                b.sprite = Make.Bg(b);
                b.starsSpr = Make.Sprite(b.gameObject, "Stars", "map_star_1", 30, 0);
                // Locked until BigLevel.Init opens it.
                b.sprite.enabled = b.starsSpr.enabled = b.collider.enabled = false;
                big.smallLevel[l] = b;
            }
            menu.AllBigLevels[c] = big;
        }
        // The difficulty panel lies 100 below the map's centre. The map's UIButtonTween targets
        // it, and the map tip is the one object listed in hideObjs.
        LevelSelectCtrl select = map.AddComponent<LevelSelectCtrl>();
        GameObject difficulty = Make.Obj(map, "PnlDifficulty", 0, -100);
        select.panelDifficulty = difficulty;
        select.tweenEvent = map.AddComponent<UIButtonTween>();
        select.tweenEvent.tweenTarget = difficulty;
        select.hideObjs = new GameObject[] { Make.Label(map, "LblMapTip", "Choose a level", 0, 250).gameObject };
        select.txtLevel = Make.Label(difficulty, "LblLevel", "", 0, 60);
        difficulty.AddComponent<DifficultyCtrl>();
        BtnDifficultySelect previous = null;
        List<DifficultyLock> locks = new List<DifficultyLock>();
        // Each difficulty button after the first gets a DifficultyLock pointing at the button
        // before it: Normal points at Easy, and Hard at Normal. Easy carries the start checkbox
        // instead, so lockLevels ends up with two entries.
        foreach (Difficulty d in new Difficulty[] { Difficulty.Easy, Difficulty.Normal, Difficulty.Hard }) {
            // Buttons are placed (int)d * 100 along x, so their spacing follows the Difficulty
            // values.
            BtnDifficultySelect b = Make.Button<BtnDifficultySelect>(difficulty, "Btn" + d, (int)d * 100, 0);
            b.difficulty = d;
            b.commonSpr = Make.Bg(b);
            b.commonSpr.spriteName = "dlg_check_bg";
            if (previous == null) {
                select.startCheckBox = b.gameObject.AddComponent<UICheckbox>();
            } else {
                DifficultyLock dl = b.gameObject.AddComponent<DifficultyLock>();
                dl.select = b;
                dl.previous = previous;
                locks.Add(dl);
            }
            previous = b;
        }
        select.lockLevels = locks.ToArray();
        // The start button sits 60 below the difficulty row.
        Make.Button<BtnGoToScene>(difficulty, "BtnStart", 100, -60);

        // Save slots, and resetting one (the dialog's confirm is BtnSetSave.BtnSet).
        GameObject resetDialog = Make.Hidden(slots, "DlgResetSave");
        Make.Label(resetDialog, "LblResetTip", "Start this save again?");
        Make.Close(resetDialog, slots);
        // Finds the close button Make.Close added by its name, BtnClose, and gives it a label
        // localised by the key "cancel"; the lookup depends on that name.
        Make.Label(resetDialog.transform.Find("BtnClose").gameObject, "LblCancel").gameObject.AddComponent<UILocalize>().key = "cancel";
        // Slots 1 to 3 stack 60 apart from y -60. Each row has a select button at x 0 and a reset
        // button at x 120, and all three resets share the one dialog and the full chapter array.
        for (int i = 1; i <= 3; i++) {
            Make.Button<BtnSelectPlayer>(slots, "BtnSelectPlayer" + i, 0, -i * 60).slot = i;
            BtnSetSave reset = Make.Button<BtnSetSave>(slots, "BtnSetSave" + i, 120, -i * 60);
            reset.slot = i;
            reset.allLevelParent = menu.AllBigLevels;
            reset.dialog = resetDialog;
        }
        // The SetActive on the slots panel takes the bar as its target.
        slots.AddComponent<SetActive>().target = common;
        // The about text is a UITextList in chat style on a DragTextList, and it gets a 200 by 120
        // box collider.
        DragTextList about = Make.Add<DragTextList>(slots, "AboutText", -200, -240);
        about.textLabel = Make.Label(about.gameObject, "Text", "About\nDefend the village\nwith towers and your hero.\nEarn copper, gold and EXP.\nUpgrade towers and gear.\nThanks for playing!");
        about.style = UITextList.Style.Chat;
        about.gameObject.AddComponent<BoxCollider>().size = new Vector3(200, 120, 1);

        // The bar over every panel: counters and panel buttons.
        UILabel copper = Make.Label(common, "LabCopper", "0", -300, 300);
        UILabel gold = Make.Label(common, "LabGold", "0", -150, 300);
        UILabel exp = Make.Label(common, "LabEXP", "0", 0, 300);
        // Counters run along the top at y 300, 150 apart: copper at -300, gold at -150, EXP at 0.
        // Each is wrapped in a one-element array for MenuDelegateCtrl.
        labels.labsCopper = new UILabCopper[] { copper.gameObject.AddComponent<UILabCopper>() };
        labels.labsGold = new UILabGold[] { gold.gameObject.AddComponent<UILabGold>() };
        labels.labsEXP = new UILabEXP[] { exp.gameObject.AddComponent<UILabEXP>() };
        string[] navNames = { "BtnToMap", "BtnToUpgrade", "BtnToProps", "BtnToAchievement" };
        // Panel buttons run from x 150 in steps of 90. BtnToMap at i 0 goes to panels[1], the map,
        // and BtnToProps at i 2 goes to panels[3], the items.
        for (int i = 0; i < navNames.Length; i++) {
            Make.Button<BtnGoToPanel>(common, navNames[i], 150 + i * 90, 300).toPanel = menu.panels[i + 1];
        }
        // The link buttons and the link label share the bottom row at y -300.
        Make.Button<BtnOpenURL>(common, "BtnOpenURL", -300, -300).url = "www.example.com";
        BtnOpenURLNew urlNew = Make.Button<BtnOpenURLNew>(common, "BtnOpenURLNew", -200, -300);
        urlNew.url_IOS = "http://www.example.com/ios";
        urlNew.url_Android = "http://www.example.com/android";
        Make.Label(common, "UrlLabel", "http://www.example.com", 0, -300).gameObject.AddComponent<UrlLabel>();
        // The chapter decoration lives in the bar, and its AutoActive takes the map as its target.
        GameObject decor = Make.Obj(common, "MapDecor");
        decor.AddComponent<AutoActive>().target = map;
        Make.Label(decor, "LblChapter", "Chapters 1-6", 0, 260);

        BuildUpgrade(upgrade, unlock);
        BuildProps(items, props, equips);
        BuildAchievements(achPanel, ach);
        BuildStore(ui, menu);
    }

    /// <summary>
    /// The hero and the towers: stats, models, unlocks and upgrades.
    /// </summary>
    static void BuildUpgrade(GameObject panel, UnlockSkillCtrl unlock) {
        UpgradeCtrl up = Make.Add<UpgradeCtrl>(panel, "UpgradeCtrl");
        // Hero text runs down the left at x -200, 30 apart from y 200; sliders and details go to
        // the right at x 100.
        up.charName = Make.Label(panel, "CharName", "", -200, 200);
        up.level = Make.Label(panel, "Level", "", -200, 170);
        up.charDesc = Make.Label(panel, "CharDesc", "", -200, 140);
        up.nextLevelEXP = Make.Label(panel, "NextLevelEXP", "", -200, 110);
        up.sliderParent = Make.Obj(panel, "SliderParent", 100, 200);
        up.detailParent = Make.Obj(panel, "DetailParent", 100, 0);
        up.effectPoint = Make.Obj(panel, "EffectPoint");
        // The model spot spins with the mouse and gets a 120 by 70 box collider.
        up.modelPos = Make.Obj(panel, "ModelPos", -200, 0);
        up.spiModelObj = up.modelPos.AddComponent<SpinWithMouse>();
        up.modelPos.AddComponent<BoxCollider>().size = new Vector3(120, 70, 1);
        up.effectUpgrade = Make.Prefab(new GameObject("EffectUpgrade"));
        up.soundEffect = Make.Sound("upgrade");
        // The hero model prefab carries its own voice clip and a SoundListener.
        up.charPrefab = Model("HeroModel");
        up.charPrefab.AddComponent<AudioSource>().clip = Make.Sound("hero_voice");
        up.charPrefab.AddComponent<SoundListener>();

        // The tower upgrade button gets a MenuTowerCamera as its ctrl, and UpgradeCtrl keeps the
        // button's object and its label.
        BtnUpgradeTower btn = Make.Button<BtnUpgradeTower>(panel, "BtnUpgradeTower", -200, 60);
        btn.ctrl = Make.Add<MenuTowerCamera>(panel, "MenuTowerCamera");
        up.btnUpgrade = btn.gameObject;
        up.labUpgrade = Make.Label(btn.gameObject, "LabUpgrade");
        Make.Button<UICharIcon>(panel, "BtnCharIcon", -300, -200);

        // The popup's text reads "Not enough EXP", and Make.Close is given this panel.
        UIPopupCtrl popup = panel.AddComponent<UIPopupCtrl>();
        popup.pnlCashOut = Make.Hidden(panel, "PnlCashOut");
        Make.Label(popup.pnlCashOut, "LblCashOut", "Not enough EXP");
        Make.Close(popup.pnlCashOut, panel);

        // One tower button per StrKeyForTower name, 50 apart along x from -200 at y -200. The key
        // is cast from the index, which matches keys[i] only if the enum's values run 0, 1, 2 and
        // so on; lockTowers[i] then lines up with that key.
        string[] keys = System.Enum.GetNames(typeof(StrKeyForTower));
        unlock.lockTowers = new UILockTower[keys.Length];
        for (int i = 0; i < keys.Length; i++) {
            UITower t = Make.Button<UITower>(panel, "UITower_" + keys[i], -200 + i * 50, -200);
            t.key = (StrKeyForTower)i;
            t.modelPrefab = Model("Model_" + keys[i]);
            Make.Sprite(t.gameObject, "Icon", keys[i]);
            UILockTower lt = t.gameObject.AddComponent<UILockTower>();
            lt.parent = t;
            // The lock is a single sprite over the icon, listed as the lock's only child.
            lt.childs = new List<UISprite> { Make.Sprite(t.gameObject, "lock", "icon_lock") };
            unlock.lockTowers[i] = lt;
        }

        // The stat panels UpgradeCtrl puts up for the hero or a tower.
        ValueDetailForChar vc = new GameObject("CharSliders").AddComponent<ValueDetailForChar>();
        vc.gameObject.AddComponent<UITable>();
        // Row fills each text and slider field through out parameters, in the order built: seven
        // rows for the hero and six for a tower.
        Row(vc, "HP", out vc.txtHP, out vc.slHP);
        Row(vc, "MP", out vc.txtMP, out vc.slMP);
        Row(vc, "ATK", out vc.txtATK, out vc.slATK);
        Row(vc, "DEF", out vc.txtDEF, out vc.slDEF);
        Row(vc, "Force", out vc.txtForce, out vc.slForce);
        Row(vc, "Hit", out vc.txtHit, out vc.slHit);
        Row(vc, "Speed", out vc.txtSpeed, out vc.slSpeed);
        up.charSliderPre = Make.Prefab(vc);
        ValueDetailForTower vt = new GameObject("TowerSliders").AddComponent<ValueDetailForTower>();
        vt.gameObject.AddComponent<UITable>();
        Row(vt, "HP", out vt.txtHP, out vt.slHP);
        Row(vt, "ATK", out vt.txtATK, out vt.slATK);
        Row(vt, "DEF", out vt.txtDEF, out vt.slDEF);
        Row(vt, "Force", out vt.txtForce, out vt.slForce);
        Row(vt, "Hit", out vt.txtHit, out vt.slHit);
        Row(vt, "NeedMP", out vt.txtNeedMP, out vt.slNeedMP);
        up.towerSliderPre = Make.Prefab(vt);
        DescDetailForChar dc = new GameObject("CharDetail").AddComponent<DescDetailForChar>();
        dc.MPR = Make.Label(dc.gameObject, "MPR");
        up.charDetailPre = Make.Prefab(dc);
        DescDetailForTower dt = new GameObject("TowerDetail").AddComponent<DescDetailForTower>();
        // The tower detail labels stack 30 apart, from y 0 down to -120.
        dt.CD = Make.Label(dt.gameObject, "CD", "", 0, 0);
        dt.ATKRange = Make.Label(dt.gameObject, "ATKRange", "", 0, -30);
        dt.ATKInterval = Make.Label(dt.gameObject, "ATKInterval", "", 0, -60);
        dt.descAttribute = Make.Label(dt.gameObject, "DescAttribute", "", 0, -90);
        dt.ATKType = Make.Label(dt.gameObject, "ATKType", "", 0, -120);
        up.towerDetailPre = Make.Prefab(dt);
    }

    /// <summary>
    /// One stat row: its name, its value and a bar.
    /// </summary>
    static void Row(Component panel, string stat, out UILabel txt, out UISlider bar) {
        // Each row puts the stat name at x 0, the value at 80 and the bar at 200.
        GameObject row = Make.Obj(panel.gameObject, "Row" + stat);
        Make.Label(row, "Name", stat);
        txt = Make.Label(row, "Value", "", 80, 0);
        bar = Make.Slider(row, "Bar", 200, 0);
    }

    /// <summary>
    /// A placeholder model prefab that idles.
    /// </summary>
    static GameObject Model(string name) {
        GameObject go = new GameObject(name);
        Make.Clips(go, "idle");
        return Make.Prefab(go);
    }

    /// <summary>
    /// Bag, store and the hero's equipment, the hero's stats with what is worn, and equipment
    /// upgrades.
    /// </summary>
    static void BuildProps(GameObject panel, PropsCtrl props, EquipCtrl equips) {
        // Both drop sounds go to every bag, shop and equipment slot through Slot<T>.
        AudioClip soundEquip = Make.Sound("drop_equip"), soundGoods = Make.Sound("drop_goods");
        // Item prefabs, named after their keys.
        List<Props> pres = new List<Props>();
        // One equipment prefab per EquipType, named from its lower-case name; EquipType.Weapon
        // gives "equip_weapon_01". The two potions follow, so pres holds every equipment type
        // first, then the HP and MP goods.
        foreach (EquipType et in System.Enum.GetValues(typeof(EquipType))) {
            Equip e = new GameObject("equip_" + et.ToString().ToLower() + "_01").AddComponent<Equip>();
            e.eType = et;
            pres.Add(e);
        }
        pres.Add(new GameObject("goods_potion_hp").AddComponent<Goods>());
        pres.Add(new GameObject("goods_potion_mp").AddComponent<Goods>());
        foreach (Props p in pres) {
            // Each item shows a sprite named after the item.
            Make.Sprite(p.gameObject, "Icon", p.gameObject.name);
            Make.Prefab(p);
        }
        props.propsPres = pres.ToArray();

        GameObject bag = Make.Obj(panel, "Bag", -300, 200);
        // Twenty bag slots in rows of five, 50 apart. Slot 7, for example, gets x = 7 % 5 * 50 =
        // 100 and y = -7 / 5 * 50 = -50.
        props.allCharSlot = new PropsSlot[20];
        for (int i = 0; i < 20; i++) {
            props.allCharSlot[i] = Slot<PropsSlot>(bag, "BagSlot" + i, i % 5 * 50, -i / 5 * 50, soundEquip, soundGoods);
        }
        UIPanel shopClip = Make.Add<UIPanel>(panel, "ShopList", 100, 200);
        // The clip window is centred at (0, -125) with size 200 by 250, so within ShopList it
        // shows y 0 down to -250. Slots 50 apart at y 0..-200 start inside it; later ones start
        // below.
        shopClip.clipRange = new Vector4(0, -125, 200, 250);
        props.allShopSlot = new PropsSlot[pres.Count];
        // The list scrolls when a slot is dragged up or down.
        UIDraggablePanel scroll = shopClip.gameObject.AddComponent<UIDraggablePanel>();
        // A scale of (0, 1, 0) lets drags move the list along y only.
        scroll.scale = new Vector3(0, 1, 0);
        for (int i = 0; i < pres.Count; i++) {
            props.allShopSlot[i] = Slot<ShopSlot>(shopClip.gameObject, "ShopSlot" + i, 0, -i * 50, soundEquip, soundGoods);
            // Every shop slot, one per item in pres, forwards its drags to the same scroll panel.
            props.allShopSlot[i].gameObject.AddComponent<UIDragPanelContents>().draggablePanel = scroll;
        }
        DisableColliderOutPanel clip = shopClip.gameObject.AddComponent<DisableColliderOutPanel>();
        clip.panel = shopClip;
        // The clip window's edges stay put while the list scrolls: the last slots start outside.
        clip.topOrLeft = Make.Obj(panel, "ShopTop", 100, 200).transform;
        // ShopTop at y 200 and ShopBottom at -50 are 250 apart, the clip window's height, and
        // ShopList itself sits at y 200.
        clip.bottomOrRight = Make.Obj(panel, "ShopBottom", 100, -50).transform;
        clip.items = new Collider[props.allShopSlot.Length];
        // clip.items lines up index for index with allShopSlot.
        for (int i = 0; i < clip.items.Length; i++) clip.items[i] = props.allShopSlot[i].collider;

        GameObject worn = Make.Obj(panel, "Equips", -300, -100);
        // Equipment slots are indexed by (int)EquipType, so every EquipType value must lie in
        // 0..5; each slot sits at x (int)et * 50.
        equips.allEquipSlot = new EquipSlot[6];
        foreach (EquipType et in System.Enum.GetValues(typeof(EquipType))) {
            EquipSlot s = Slot<EquipSlot>(worn, "EquipSlot_" + et, (int)et * 50, 0, soundEquip, soundGoods);
            s.eType = et;
            equips.allEquipSlot[(int)et] = s;
        }

        // Buttons for the selected slot, hidden while an equipment upgrade is open.
        GameObject buttons = Make.Obj(panel, "ItemButtons", 300, 0);
        // Buy opens a hidden confirm, whose Yes button carries both BtnBuyYes and BtnGoToPanel on
        // one object.
        BtnBuy buy = Make.Button<BtnBuy>(buttons, "BtnBuy", 0, 0);
        buy.selectPanle = Make.Hidden(panel, "PnlBuyConfirm");
        Make.Label(buy.selectPanle, "LblBuyTip", "Buy this item?");
        // Yes also closes the confirm.
        BtnGoToPanel yes = Make.Button<BtnBuyYes>(buy.selectPanle, "BtnBuyYes", 0, -40).gameObject.AddComponent<BtnGoToPanel>();
        yes.toPanel = panel;
        yes.hideLowPanel.Add(buy.selectPanle);
        Make.Close(buy.selectPanle, panel);
        Make.Button<BtnSellProps>(buttons, "BtnSellProps", 0, -50);
        Make.Button<BtnPutOnEquip>(buttons, "BtnPutOnEquip", 0, -100);
        Make.Button<BtnGetOffEquip>(buttons, "BtnGetOffEquip", 0, -150);
        Make.Button<BtnStoreEvent>(panel, "BtnStoreEvent", 100, 250);
        Make.Button<BtnEquipEvent>(panel, "BtnEquipEvent", 200, 250);
        props.pnlIapTip = Make.Hidden(panel, "PnlIapTip");
        Make.Label(props.pnlIapTip, "LblIapTip", "Not enough money");
        Make.Close(props.pnlIapTip, panel);
        props.pnlBagFull = Make.Hidden(panel, "PnlBagFull");
        Make.Label(props.pnlBagFull, "LblBagFull", "The bag is full");
        Make.Close(props.pnlBagFull, panel);
        // The popup mask is a hidden sprite tied to the three popups; its unused lists are set to
        // empty arrays rather than left null.
        FollowsActive mask = panel.AddComponent<FollowsActive>();
        mask.target = Make.Hidden(panel, "PopupMask");
        Make.Sprite(mask.target, "Bg", "mask");
        mask.enableTargets = new GameObject[] { buy.selectPanle, props.pnlIapTip, props.pnlBagFull };
        mask.disableTargets = new GameObject[0];
        mask.enableTargetsParent = new GameObject[0];
        mask.disableTargetsParent = new GameObject[0];

        // The hero with what is worn.
        MenuChar hero = Make.Add<MenuChar>(panel, "MenuChar", -300, -200);
        // Eight stat labels step 25 downward.
        hero.labHP = Make.Label(hero.gameObject, "LabHP", "", 0, 0);
        hero.labMP = Make.Label(hero.gameObject, "LabMP", "", 0, -25);
        hero.labATK = Make.Label(hero.gameObject, "LabATK", "", 0, -50);
        hero.labDEF = Make.Label(hero.gameObject, "LabDEF", "", 0, -75);
        hero.labHitRecover = Make.Label(hero.gameObject, "LabHitRecover", "", 0, -100);
        hero.labForce = Make.Label(hero.gameObject, "LabForce", "", 0, -125);
        hero.labMoveSpeed = Make.Label(hero.gameObject, "LabMoveSpeed", "", 0, -150);
        hero.labMPRecover = Make.Label(hero.gameObject, "LabMPRecover", "", 0, -175);
        // This reads allEquipSlot, so it has to come after the equipment loop has filled it.
        hero.slotWeapon = equips.allEquipSlot[(int)EquipType.Weapon];
        hero.weaponPos = Make.Obj(hero.gameObject, "WeaponPos", 100, 0);
        // The one weapon model is named equip_weapon_01, the same name the weapon item prefab got.
        hero.weaponsPre = new GameObject[] { Model(EquipStrKey.equip_weapon_01.ToString()) };
        Make.Button<BtnCharInfo>(panel, "BtnCharInfo", -150, -200).menuChar = hero;
        Make.Button<BtnUpgradeChar>(panel, "BtnUpgradeChar", -150, -250).ctrl = hero;

        // Equipment upgrades (opened by EquipUpgradeCtrl.BtnToUpgradePnl).
        EquipUpgradeCtrl eu = Make.Add<EquipUpgradeCtrl>(panel, "EquipUpgradeCtrl");
        eu.propsCtrl = props;
        eu.soundEffectSuccess = Make.Sound("upgrade_success");
        eu.soundEffectFail = Make.Sound("upgrade_fail");
        eu.pnlUpgrade = Make.Hidden(panel, "PnlEquipUpgrade");
        GameObject dlg = eu.pnlUpgrade;
        eu.sprEquip = Make.Sprite(dlg, "SprEquip", "", -100, 100);
        eu.labNameEquip = Make.Label(dlg, "LabName", "", 0, 100);
        eu.labLevelEquip = Make.Label(dlg, "LabLevel", "", 0, 70);
        eu.labCopperUpgrade = Make.Label(dlg, "LabCopper", "", 0, 40);
        eu.labGoldUpgrade = Make.Label(dlg, "LabGold", "", 0, 10);
        eu.labSucceesRate = Make.Label(dlg, "LabRate", "", 0, -20);
        eu.tblStat = Make.Add<UITable>(dlg, "TblStat", 0, -50);
        Make.Button<BtnUpgradeUseCopper>(dlg, "BtnUpgradeUseCopper", -60, -200);
        Make.Button<BtnUpgradeUseGlod>(dlg, "BtnUpgradeUseGlod", 60, -200);
        Make.Close(dlg, panel);
        // The in-progress panel holds a slider, and success, failure and full each get their own
        // closable panel.
        eu.pnlUpgrading = Make.Hidden(panel, "PnlUpgrading");
        eu.sliUpgrading = Make.Slider(eu.pnlUpgrading, "SliUpgrading");
        eu.pnlSucceed = Result(panel, "PnlUpgradeSucceed", "Upgraded!");
        eu.pnlFail = Result(panel, "PnlUpgradeFail", "The upgrade failed");
        eu.pnlFull = Result(panel, "PnlUpgradeFull", "Already at the top level");
        // One row prefab per stat, showing the previous and after values.
        eu.preHP = Info("HP");
        eu.preMP = Info("MP");
        eu.preATK = Info("ATK");
        eu.preDEF = Info("DEF");
        eu.preMoveSpeed = Info("MoveSpeed");
        eu.preHitRecover = Info("HitRecover");
        eu.preForce = Info("Force");
        eu.preMPRecover = Info("MPRecover");
        // FollowActive ties the item buttons to this panel and to the upgrade dialog.
        FollowActive follow = panel.AddComponent<FollowActive>();
        follow.target = buttons;
        follow.enableTarget = panel;
        follow.disableTarget = dlg;
    }

    /// <summary>
    /// Builds a slot button of any PropsSlot kind and gives it the two drop sounds.
    /// </summary>
    static T Slot<T>(GameObject parent, string name, float x, float y, AudioClip soundEquip, AudioClip soundGoods) where T : PropsSlot {
        T s = Make.Button<T>(parent, name, x, y);
        s.soundEquip = soundEquip;
        s.soundGoods = soundGoods;
        return s;
    }

    /// <summary>
    /// A hidden panel with one line of text and a close given panel; unlike LevelScene's result
    /// panel, it has no retry.
    /// </summary>
    static GameObject Result(GameObject panel, string name, string text) {
        GameObject go = Make.Hidden(panel, name);
        Make.Label(go, "Lbl", text);
        Make.Close(go, panel);
        return go;
    }

    /// <summary>
    /// Columns at x 0, 80 and 160 hold the stat name, the previous value and the value after.
    /// </summary>
    static EquipUpgradeInfo Info(string stat) {
        EquipUpgradeInfo info = new GameObject("Info" + stat).AddComponent<EquipUpgradeInfo>();
        Make.Label(info.gameObject, "Name", stat);
        info.labPrevious = Make.Label(info.gameObject, "Previous", "", 80, 0);
        info.labAfter = Make.Label(info.gameObject, "After", "", 160, 0);
        return Make.Prefab(info);
    }

    /// <summary>
    /// The achievement list, rows made from a prefab, and the Game Center buttons.
    /// </summary>
    static void BuildAchievements(GameObject panel, LocalAchieveCtrl ach) {
        // The list table sits 200 above the panel's centre; the award groups and the row are kept
        // as prefabs in LocalAchieveCtrl.
        ach.tblAchievement = Make.Add<UITable>(panel, "TblAchievement", 0, 200);
        ach.grpCopperPre = Award("AwardCopper", "icon_copper");
        ach.grpGoldPre = Award("AwardGold", "icon_gold");
        ach.grpEXPPre = Award("AwardEXP", "icon_exp");
        UIAchievement row = new GameObject("Achievement").AddComponent<UIAchievement>();
        row.spr = Make.Sprite(row.gameObject, "Bg", "btn_bg_gray");
        row.labDesc = Make.Label(row.gameObject, "Desc", "", -100, 0);
        row.tblAwards = Make.Add<UITable>(row.gameObject, "Awards", 100, 0);
        row.tblAwards.gameObject.AddComponent<UITablePosCtrl>();
        // The claim button's label is kept through LabelInGroup.
        row.btnGetAward = Make.Button<LabelInGroup>(row.gameObject, "BtnGet", 200, 0);
        row.btnGetAward.labTarget = Make.Label(row.btnGetAward.gameObject, "Label");
        // On click, UIButtonMessage sends "BtnGet" to the row object, so a method of that name on
        // the row's components handles the claim.
        UIButtonMessage claim = row.btnGetAward.gameObject.AddComponent<UIButtonMessage>();
        claim.target = row.gameObject;
        claim.functionName = "BtnGet";
        ach.achPre = Make.Prefab(row);
        Make.Button<BtnShowAchievementByGameCenter>(panel, "BtnShowAchievementByGameCenter", -100, 250);
        Make.Button<BtnRefreshGameCenterAch>(panel, "BtnRefreshGameCenterAch", 100, 250);
    }

    /// <summary>
    /// An award group: an icon and a count label 30 to its right.
    /// </summary>
    static LabelInGroup Award(string name, string icon) {
        LabelInGroup g = new GameObject(name).AddComponent<LabelInGroup>();
        Make.Sprite(g.gameObject, "Icon", icon);
        g.labTarget = Make.Label(g.gameObject, "Count", "", 30, 0);
        return Make.Prefab(g);
    }

    /// <summary>
    /// The store panels MenuCtrl and IAPController show, the offer wall and the message box.
    /// </summary>
    static void BuildStore(GameObject ui, MenuCtrl menu) {
        // Three store panels start hidden, and only the third gets item buttons here.
        menu.iapPanelMainForIOS = Make.Hidden(ui, "PnlIAPiOS");
        menu.iapPanelMainForAndroid = Make.Hidden(ui, "PnlIAPAndroid");
        GameObject store = menu.iapPanelMainForChinaMM = Make.Hidden(ui, "PnlIAPChinaMM");
        UITable table = Make.Add<UITable>(store, "IAPTable", 0, 200);
        // One button per IAPChinaMobilMMItem, each also mapped to the IAPItemEnum member of the
        // same name; a name missing from IAPItemEnum makes Enum.Parse throw.
        foreach (IAPChinaMobilMMItem item in System.Enum.GetValues(typeof(IAPChinaMobilMMItem))) {
            IAPItemButton b = Make.Button<IAPItemButton>(table.gameObject, "IAP_" + item);
            b.iapItemForAndroid = item;
            b.iapItem = (IAPItemEnum)System.Enum.Parse(typeof(IAPItemEnum), item.ToString());
        }
        // The close button goes to startToPanel, the map, and hides the store; Build sets
        // startToPanel before calling here.
        BtnGoToPanel close = Make.Button<BtnGoToPanel>(store, "BtnCloseStore", 200, 250);
        close.toPanel = menu.startToPanel;
        close.hideLowPanel.Add(store);
        menu.iapPanelDialog = Make.Hidden(ui, "PnlIAPDialog");
        // The dialog texts are kept in the order wait, succeed, fail.
        menu.iapDialogContents = new GameObject[] {
            Make.Label(menu.iapPanelDialog, "DlgIAPWait", "Please wait").gameObject,
            Make.Label(menu.iapPanelDialog, "DlgIAPSucceed", "Thank you for your purchase").gameObject,
            Make.Label(menu.iapPanelDialog, "DlgIAPFail", "The purchase failed").gameObject
        };

        // WallCtrl gets the same store panel and item table built above.
        WallCtrl wall = Make.Add<WallCtrl>(ui, "WallCtrl");
        wall.iapPanel = store;
        wall.iapTable = table;
        wall.wallInfoPanel = Make.Hidden(ui, "PnlWall");
        wall.allObjFromWall = new GameObject[] { wall.wallInfoPanel };
        wall.labScore = Make.Label(wall.wallInfoPanel, "LabScore", "0", 0, 100);
        wall.labRedeemGold = Make.Label(wall.wallInfoPanel, "LabRedeemGold", "0", 0, 70);
        wall.labRedeemEXP = Make.Label(wall.wallInfoPanel, "LabRedeemEXP", "0", 0, 40);
        // The three button prefabs from WallButtons share one layout.
        wall.freeBtnPrefab = Make.Prefab(Make.Button(null, "BtnFreeGold"));
        wall.youmiButtonsPrefab = WallButtons("YouMiButtons");
        wall.tapjoyButtonsPrefab = WallButtons("TapjoyButtons");
        wall.tapjoyButtonsPrefabForAndriod = WallButtons("TapjoyButtonsAndroid");

        KMUITools box = Make.Add<KMUITools>(ui, "KMUITools");
        // The message box puts the title above the message and scales its background to the
        // message label, with OK and Cancel 120 apart below.
        box.messageBox = Make.Hidden(box.gameObject, "MessageBox");
        UISprite bg = Make.Sprite(box.messageBox, "Bg", "dlg_bg");
        box.labTitle = Make.Label(box.messageBox, "LabTitle", "", 0, 60);
        box.labMessage = Make.Label(box.messageBox, "LabMessage", "", 0, 20);
        bg.gameObject.AddComponent<UIScaleToWidget>().target = box.labMessage;
        box.labOK = Make.Label(Make.Button(box.messageBox, "BtnOK", -60, -40), "LabOK");
        box.btnCancel = Make.Button(box.messageBox, "BtnCancel", 60, -40);
        box.labCancel = Make.Label(box.btnCancel, "LabCancel");
    }

    /// <summary>
    /// The offer wall's buttons, wired to WallCtrl.BtnToWall, BtnRedeemGold and BtnRedeemEXP.
    /// </summary>
    static GameObject WallButtons(string name) {
        // The buttons stack 50 apart from y 0, and the object is kept only as a prefab.
        GameObject go = new GameObject(name);
        Make.Button(go, "BtnToWall", 0, 0);
        Make.Button(go, "BtnRedeemGold", 0, -50);
        Make.Button(go, "BtnRedeemEXP", 0, -100);
        return Make.Prefab(go);
    }
}

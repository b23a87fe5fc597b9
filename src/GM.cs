/*
 * Holds global game state in static fields: the current level and difficulty, stat tables read
 * once from JSON resources, and the current player's save record. LoadJsonData fills the tables.
 * LoadPlayerData then decrypts the record from PlayerPrefs, falls back to a backup key and then to
 * a fresh default record, and looks up the equipped-item stats in the tables. Lookups search the
 * tables one row at a time and mostly return copies. Shop, upgrade and currency methods change the
 * in-memory record, which reaches PlayerPrefs only when SavePlayerData or SaveNull runs.
 * SelectPlayer picks which of three save slots later loads and saves use.
 */
using UnityEngine;
using JsonFx.Json;

/// <summary>
/// Most members read the stat tables or playerData, so LoadJsonData and LoadPlayerData must run
/// first or they throw NullReferenceException.
/// </summary>
public static class GM
{
    /// <summary>
    /// Read by GetStatLevel() and by the level score keys, together with difficulty.
    /// </summary>
    public static string currentLevelName = "InitLevel_1_0";
    public static Difficulty difficulty = Difficulty.Normal;

    // 解锁的最新关卡的名称
    public static string newestLevelOfUnlockLevel = "InitLevel_1_1";
    //最新解锁关卡的序号
    public static int newestLevelIndex = 1;

    /// <summary>
    /// GoToScene always loads this scene and leaves the requested scene name in currentSceneName.
    /// </summary>
    public const string LoadingName = "Loading";


    /// <summary>
    /// Resource paths that LoadJsonData passes to ReadFileTool.AddressToClasses, one per stat
    /// table.
    /// </summary>
    private const string addressChar = "data/char";
    private const string addressTower = "data/tower";
    private const string addressGood = "data/goods";
    private const string addressEquip = "data/equip";
    private const string addressEnemy = "data/enemy";
    private const string addressLevel = "data/level";
    private const string addressBoss = "data/boss";
    /// <summary>
    /// Key given to KMTools.Encrypt and Decrypt for both the player record and the battle data.
    /// </summary>
    private const string password = "REPLACE_WITH_SAVE_KEY";


    private const string keyCharLevel = "charLevel";
    private const string keyPlayerCopper = "playerCopper";
    private const string keyPlayerGold = "playerGold";
    private const string keyPlayerPoint = "playerPoint";

    private const string keyEquippedWeapon = "equippedWeapon";
    private const string keyEquippedWeaponLevel = "equippedWeaponLevel";
    private const string keyEquippedArmor = "equippedArmor";
    private const string keyEquippedArmorLevel = "equippedArmorLevel";
    private const string keyEquippedHelmet = "equippedHelmet";
    private const string keyEquippedHelmetLevel = "equippedHelmetLevel";
    private const string keyEquippedBoots = "equippedBoots";
    private const string keyEquippedBootsLevel = "equippedBootsLevel";
    private const string keyEquippedNecklace = "equippedNecklace";
    private const string keyEquippedNecklaceLevel = "equippedNecklaceLevel";
    private const string keyEquippedRing = "equippedRing";
    private const string keyEquippedRingLevel = "equippedRingLevel";

    private const string keyHasPropsListName = "bagProps";
    private const string keyHasPropsListLevelOrCount = "PropLevelOrCount";

    private const string keyExistingTower = "existingTower";
    private const string keyTowerLevel = "towerLevel";

    /// <summary>
    /// PlayerPrefs key for battle data. It has no player prefix, so every save slot shares it.
    /// </summary>
    private const string keyBattleData = "bd";

    /// <summary>
    /// Main and backup PlayerPrefs keys for the three slots, chosen by SelectPlayer. PlayerName
    /// also compares against the main keys to pick a score prefix.
    /// </summary>
    private const string playerKey01 = "kljdhcqevbimeehtr";
    private const string playerKeyBak01 = "pwhjtlwvd";

    private const string playerKey02 = "woepuxyigdpvuyh";
    private const string playerKeyBak02 = "ttssdewanba";

    private const string playerKey03 = "buyaogaia";
    private const string playerKeyBak03 = "gaiyouximeiyishide";
    /// <summary>
    /// PlayerPrefs key under which GetDeviceUniqueIdentifier keeps its random number.
    /// </summary>
    private const string deviceIDKey = "fuckit";

    /// <summary>
    /// Stats of the items currently worn. LoadPlayerData rebuilds them and SetEquipped changes
    /// them; null means the slot is empty.
    /// </summary>
    static StatEquip statWeapon = null;//服装武器等信息
	static StatEquip statHelmet = null;
	static StatEquip statArmor = null;//衣服
	static StatEquip statNecklace = null;
	static StatEquip statBoot = null;//鞋
	static StatEquip statRing = null;//戒指

	public static bool isStart = false;
	/// <summary>
	/// Battle state written by SaveBattleData and replaced by LoadBattleData.
	/// </summary>
	public static GameSceneData gameData = null;
	
    /// <summary>
    /// Null until LoadJsonData runs, so every Find method throws before that call.
    /// </summary>
    private static StatChar[] allStatChars = null; //所有角色数据
    private static StatTower[] allStatTowers = null;//所有塔数据
    private static StatGoods[] allStatGoods = null;//所有商品数据
    private static StatEquip[] allStatEquipment = null;//所有装备数据
    private static StatEnemy[] allStatEnemies = null;//所有敌人数据
    private static StatLevel[] allStatLevel = null;//所有关卡数据
    private static StatEnemy[] allStatBoss = null;//所有boss数据

    public static string currentSceneName = "Menu";
  
    /// <summary>
    /// Makes LoadJsonData read the resources only once per process.
    /// </summary>
    private static bool isLoadData = false;
    /// <summary>
    /// Record of the selected slot. LoadPlayerData, SaveNull and PauseAppEvent each replace the
    /// whole object.
    /// </summary>
    private static PlayerData playerData;
    public static bool isReadPlot
    {
        get
        {
            // A missing key reads as 0 and gives false; any nonzero value gives true. The key is
            // the slot prefix plus "isRead", so each slot has its own flag.
            int read = GetInt(PlayerName() + "isRead", 0);
            if (read == 0)
            {
                 return false;
            }
            else
            {
                return true;
            }
        }
    }

	/// <summary>
	/// The real target is not loaded here; it is only stored in currentSceneName for later use.
	/// </summary>
	public static void GoToScene(string sceneName){
		currentSceneName = sceneName;
        Application.LoadLevel(LoadingName);
	}

    //全局的获得角色属性的方法
    static StatChar statChar { get { return FindStatCharByLevel(playerData.charLevel); } }
    public static int copperCount { get { return 88888888; } }
    public static int goldCount { get { return 88888888; } }
    public static int pointCount { get { return 8888888; } }

    /// <summary>
    /// These hand out the record's own arrays, not copies, so writes through them change
    /// playerData. UpgradeEquip relies on this when it writes through bagPropsLevelOrCount.
    /// </summary>
    public static string[] bagPropsStrkey { get { return playerData.bagProps; } }
    public static int[] bagPropsLevelOrCount { get { return playerData.PropLevelOrCount; } }

    public static string[] unlockTowerStrKey { get { return playerData.existingTower; } }
    public static int[] towerLevel { get { return playerData.towerLevel; } }

    /// <summary>
    /// Returns a copy of the first row whose level matches, or null when no row matches.
    /// </summary>
    public static StatChar FindStatCharByLevel(int lv)
    {
        for (int i = 0; i < allStatChars.Length; i++)
        {
            if (lv == allStatChars[i].level)
            {
                return allStatChars[i].Copy();
            }
        }
        return null;
    }

    /// <summary>
    /// Both key and level must match. With no match the caller gets an empty StatEquip, not null;
    /// asking for a level beyond the table's last row gives such an empty object.
    /// </summary>
    public static StatEquip FindEquipStat(string strKey, int level)
    {
        StatEquip s = new StatEquip();
        for (int i = 0; i < allStatEquipment.Length; i++)
        {
            if (strKey == allStatEquipment[i].strKey&& level == allStatEquipment[i].level)
            {
                s = allStatEquipment[i].Copy();
                break;
            }
        }
        return s;
    }
	
	/// <summary>
	/// An unknown key gives an empty StatGoods rather than null.
	/// </summary>
	public static StatGoods FindGoodsStat(string strKey)
    {
        StatGoods back = new StatGoods();
        for (int i = 0; i < allStatGoods.Length; i++)
        {
            if (allStatGoods[i].strKey == strKey)
            {
                back = allStatGoods[i].Copy();
                break;
            }
        }
        return back;
    }
	
	/// <summary>
	/// Uses the level the player owns for that tower, or level 1 when it is not unlocked.
	/// </summary>
	public static StatTower FindTowerStat(string strKey){
		return FindTowerStat(strKey, FindTLevelByStrKey(strKey));
	}

    /// <summary>
    /// Returns a new empty StatTower when no row matches both key and level.
    /// </summary>
    public static StatTower FindTowerStat(string strKey, int level)
    {
        for (int i = 0; i < allStatTowers.Length; i++)
        {
            if (allStatTowers[i].strKey == strKey)
            {
                if (allStatTowers[i].level == level)
                {
                    return allStatTowers[i].Copy();
                }
            }
        }

        return new StatTower();
    }

    /// <summary>
    /// existingTower and towerLevel are parallel arrays: the level for existingTower[i] is
    /// towerLevel[i].
    /// </summary>
    public static int FindTLevelByStrKey(string strKey)
    {
        for (int i = 0; i < playerData.existingTower.Length; i++)
        {
            if (strKey == playerData.existingTower[i])
            {
                return playerData.towerLevel[i];
            }
        }
        return 1;
    }

    /// <summary>
    /// The loop has no break, so the last matching entry wins; with no match the result is an empty
    /// StatEnemy.
    /// </summary>
    public static StatEnemy FindEnemyStat(string strkey)
    {
        StatEnemy result = new StatEnemy();
        foreach (StatEnemy se in allStatEnemies)
        {
            if (se.strKey == strkey)
            {
                result = se.Copy();
            }
        }

        return result;
    }

    /// <summary>
    /// Matches against currentLevelName and returns a copy; with no match it logs and returns an
    /// empty StatLevel.
    /// </summary>
    public static StatLevel GetStatLevel()
    {
        foreach(StatLevel sl in allStatLevel)
        {
            if (sl.level == currentLevelName)
            {
                return sl.Copy();
            }
        }
        Debug.Log("debug");
        return new StatLevel();
    }

    /// <summary>
    /// Unlike the overload above, this returns the table entry itself, so changes to it alter the
    /// shared table. It returns null when no level matches.
    /// </summary>
    public static StatLevel GetStatLevel(string levelName)
    {
        foreach (StatLevel sl in allStatLevel)
        {
            if (sl.level == levelName)
            {
                return sl;
            }
        }

        return null;
    }
    /// <summary>
    /// 查找目前最新解锁的关卡信息
    /// </summary>
    public static StatLevel FindLastUnlockStatLevel()
    {
        // Looks up newestLevelOfUnlockLevel and returns a copy, or null when that name is not in
        // the table.
        foreach (StatLevel sl in allStatLevel)
        {
            if (sl.level == newestLevelOfUnlockLevel)
            {
                return sl.Copy();
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null for an unknown key, unlike FindEnemyStat, which returns an empty object.
    /// </summary>
    public static StatEnemy FindBossStat(string strkey)
    {
        foreach (StatEnemy se in allStatBoss)
        {
            if (se.strKey == strkey)
            {
                return se.Copy();
            }
        }
        return null;
    }

    /// <summary>
    /// Falls back to the level 1 row when charLevel has no row, for example after UpgradeChar goes
    /// past the table's last level.
    /// </summary>
    public static StatChar getStatChar { get { return statChar == null ? FindStatCharByLevel(1) : statChar; } }


    /// <summary>
    /// When no weapon is worn, this reports the key of the starting weapon.
    /// </summary>
    public static string getStrKeyWeapon { get { return statWeapon == null ? EquipStrKey.equip_weapon_01.ToString() : statWeapon.strKey; } }

    public static void UpgradeChar()
    {
        // Only increments the level; nothing here checks that a row exists for the new level.
        playerData.charLevel++;
    }

    /// <summary>
    /// 返回是否解锁成功
    /// </summary>
    public static bool UnlockTower(StrKeyForTower key)
    {
        // The first pass refuses a tower that is already listed. The second pass puts it in the
        // first empty slot at level 1. For example, ["T_a", "", ""] unlocking T_b fills index 1
        // and returns true. It returns false when the tower is a duplicate or no slot is empty.
        string searchKey = key.ToString();
        for (int i = 0; i < unlockTowerStrKey.Length; i++)
        {
            if (!string.IsNullOrEmpty(unlockTowerStrKey[i]))
            {
                if (unlockTowerStrKey[i] == searchKey)
                {
                    return false;
                }
            }
        }

        for (int i = 0; i < unlockTowerStrKey.Length; i++)
        {
            if (string.IsNullOrEmpty(unlockTowerStrKey[i]))
            {
                playerData.existingTower[i] = searchKey;
                playerData.towerLevel[i] = 1;
                return true;
            }
        }
        return false;
    }


    public static void UpgradeTower(string strKey)
    {
        // Raises every matching entry by one with no upper limit. An unknown key changes nothing.
        for (int i = 0; i < playerData.existingTower.Length; i++)
        {
            if (playerData.existingTower[i] == strKey)
            {
                playerData.towerLevel[i]++;
            }
        }
    }
	
	#region 获得/设置装备道具
	
	/// <summary>
	/// Returns the stored reference, not a copy, and null for an empty slot.
	/// </summary>
	public static StatEquip GetEquipped(EquipType et){
		
		switch(et){
			
			case EquipType.Weapon:
				return statWeapon;
			
			case EquipType.Cloth:
				return statArmor;
			
			case EquipType.Boot:
				return statBoot;
			
			case EquipType.Necklace:
				return statHelmet;
			
			case EquipType.Helmet:
				return statNecklace;
			
			case EquipType.Ring:
				return statRing;
                
			default:
				return null;
		}
	}
	
	/// <summary>
	/// s must not be null, because its strKey and level are read at once. Writing them into
	/// playerData is what lets the choice survive the next save and load. An EquipType not listed
	/// here changes nothing.
	/// </summary>
	public static void SetEquipped(EquipType et,StatEquip s){
		switch(et){
			
			case EquipType.Weapon:
				statWeapon = s;
                playerData.equippedWeapon = statWeapon.strKey;
                playerData.equippedWeaponLevel = statWeapon.level;
				break;
			
			case EquipType.Cloth:
                statArmor = s;
                playerData.equippedArmor = statArmor.strKey;
                playerData.equippedArmorLevel = statArmor.level;
                break;
			
			case EquipType.Boot:
                statBoot = s;
                playerData.equippedBoots = statBoot.strKey;
                playerData.equippedBootsLevel = statBoot.level;
                break;
			
			case EquipType.Necklace:
                statHelmet = s;
                playerData.equippedHelmet = statHelmet.strKey;
                playerData.equippedHelmetLevel = statHelmet.level;
                break;
			
			case EquipType.Helmet:
                statNecklace = s;
                playerData.equippedNecklace = statNecklace.strKey;
                playerData.equippedNecklaceLevel = statNecklace.level;
                break;
			
			case EquipType.Ring:
                statRing = s;
                playerData.equippedRing = statRing.strKey;
                playerData.equippedRingLevel = statRing.level;
                break;
		}
	}

    /// <summary>
    /// An empty key is what LoadPlayerData reads as nothing equipped; the level resets to 1.
    /// </summary>
    public static void SetEquipped(EquipType et)
    {
        switch (et)
        {

            case EquipType.Weapon:
                statWeapon = null;
                playerData.equippedWeapon = string.Empty;
                playerData.equippedWeaponLevel = 1;
                break;

            case EquipType.Cloth:
                statArmor = null;
                playerData.equippedArmor = string.Empty;
                playerData.equippedArmorLevel = 1;
                break;

            case EquipType.Boot:
                statBoot = null;
                playerData.equippedBoots = string.Empty;
                playerData.equippedBootsLevel = 1;
                break;

            case EquipType.Necklace:
                statHelmet = null;
                playerData.equippedHelmet = string.Empty;
                playerData.equippedHelmetLevel = 1;
                break;

            case EquipType.Helmet:
                statNecklace = null;
                playerData.equippedNecklace = string.Empty;
                playerData.equippedNecklaceLevel = 1;
                break;

            case EquipType.Ring:
                statRing = null;
                playerData.equippedRing = string.Empty;
                playerData.equippedRingLevel = 1;
                break;
        }
    }
	
	#endregion

    /// <summary>
    /// index must be a valid bag slot. An Equip stores its level and a Goods stores its quantity in
    /// the same parallel array; a prop that is neither leaves the old number in place.
    /// </summary>
    public static void AddPropInSlot(Props p, int index)
    {
        playerData.bagProps[index] = p.stat.strKey;
        if (p.GetComponent<Equip>() != null)
        {
            playerData.PropLevelOrCount[index] = p.stat.level;
        }
        else if (p.GetComponent<Goods>() != null)
        {
            playerData.PropLevelOrCount[index] = p.GetComponent<Goods>().gStat.quantity;
        }
    }

    public static void AddPropInSlot(string strkey, int level, int index)
    {
        playerData.bagProps[index] = strkey;
        playerData.PropLevelOrCount[index] = level;
    }

    public static void DelPropInSlot(Props p, int index)
    {
        // An empty key is what FindEmptyBagIndexOfBag treats as a free slot.
        playerData.bagProps[index] = string.Empty;
        playerData.PropLevelOrCount[index] = 0;
    }

    /// <summary>
    /// 返回空背包栏的index
    /// </summary>
    public static int FindEmptyBagIndexOfBag()
    {
        for (int i = 0; i < playerData.bagProps.Length; i++)
        {
            if (string.IsNullOrEmpty(playerData.bagProps[i]))
            {
                return i;
            }
        }
        // -1 means every bag slot is taken.
        return -1;
    }
	
	/// <summary>
    /// 以铜钱购买并升级装备
    /// </summary>
    /// <param name="slot"></param>
    /// <param name="copper"></param>
    public static void UpgradeEquipByCopper(PropsSlot slot, int copper)
    {
        // Charges first and then upgrades. No balance check happens in this method.
        PayCash(copper, 0);
        UpgradeEquip(slot);
    }

    /// <summary>
    /// 以黄金购买并升级装备
    /// </summary>
    /// <param name="slot"></param>
    /// <param name="gold"></param>
    public static void UpgradeEquipByGold(PropsSlot slot, int gold)
    {
        PayCash(0, gold);
        UpgradeEquip(slot);
    }

    /// <summary>
    /// 升级装备函数
    /// </summary>
    /// <param name="slot"></param>
    private static void UpgradeEquip(PropsSlot slot)
    {
        // A slot with an EquipSlot holds a worn item, which is upgraded through the equipped
        // stats. Any other slot is a bag item, upgraded through the bag arrays.
        EquipSlot ss = slot.GetComponent<EquipSlot>();//比较升级的物体是装备（装备界面） 还是装备在人物身上
        if (ss!=null)
        {
            EquipType et = slot.props.GetComponent<Equip>().eType;
            StatEquip sBeforeUpgrade = GetEquipped(et);
            // The next level's stats come from the table. If that level does not exist, the empty
            // StatEquip from FindEquipStat is what gets equipped.
            StatEquip sAfterUpgraded = FindEquipStat(sBeforeUpgrade.strKey, sBeforeUpgrade.level + 1);
            SetEquipped(et, sAfterUpgraded);
            slot.props.GetComponent<Equip>().eStat = GetEquipped(et);
            
        }
        else
        {
            StatEquip sBeforeUpgrade = slot.props.GetComponent<Equip>().eStat;
            // This writes straight into playerData.PropLevelOrCount, because the property returns
            // that array. For example, level 3 is stored as 4 and the component gets the level 4
            // stats.
            bagPropsLevelOrCount[slot.index] = sBeforeUpgrade.level + 1;
            slot.props.GetComponent<Equip>().eStat = FindEquipStat(sBeforeUpgrade.strKey, sBeforeUpgrade.level + 1);
           
        }
        // Saves at once, so the money already paid and the new level are written to PlayerPrefs
        // together.
        SavePlayerData();
    }
	
	public static void BuyProp(StatProps s)
    {
        // A positive gold price takes precedence; only when it is zero or less is the coin price
        // charged.
        if (s.price_gold > 0)
        {
            PayCash(0, s.price_gold);
        }
        else
        {
            PayCash(s.price_coin, 0);
        }
    }

    /// <summary>
    /// 卖出道具
    /// </summary>
    /// <param name="p"></param>
    public static void SellProp(Props p, int index)
    {
        DelPropInSlot(p, index);
        // Refunds half the coin price with integer division, so a price of 75 returns 37. The gold
        // price plays no part.
        IncomeCash(p.stat.price_coin / 2, 0);
    }

    /// <summary>
    /// 获取所有的json数据
    /// </summary>
    public static void LoadJsonData()
    {
        if (isLoadData == false)
        {
            // Set before the reads, so a second call never reloads even if a read throws.
            isLoadData = true;
            allStatChars = ReadFileTool.AddressToClasses<StatChar>(addressChar);
            allStatTowers = ReadFileTool.AddressToClasses<StatTower>(addressTower);
            allStatGoods = ReadFileTool.AddressToClasses<StatGoods>(addressGood);
            allStatEquipment = ReadFileTool.AddressToClasses<StatEquip>(addressEquip);
            allStatEnemies = ReadFileTool.AddressToClasses<StatEnemy>(addressEnemy);
            allStatLevel = ReadFileTool.AddressToClasses<StatLevel>(addressLevel);
            allStatBoss = ReadFileTool.AddressToClasses<StatEnemy>(addressBoss);

            // Achievement data is loaded alongside the tables.
            AchievementCtrl.LoadLocalAch();
        }
    }

    #region 检测购买/升级逻辑

    public static bool CanBuy(int copper, int gold)
    {
		return true;
    }
    public static bool IsHasCopper(int copper)
    {
		return true;
    }
    public static bool IsHasGold(int gold)
    {
		return true;
    }


    /// <summary>
    /// 消费类型（货币）
    /// </summary>
    /// <param name="copper"></param>
    /// <param name="gold"></param>
    public static void PayCash(int copper, int gold)
    {
        // A negative amount in either argument cancels the whole payment. Balances are not kept
        // from going below zero.
        if (copper < 0 || gold < 0)
            return;

        playerData.playerGold -= gold;
        playerData.playerCopper -= copper;
    }

    /// <summary>
    /// 收入类型（货币）
    /// </summary>
    /// <param name="copper"></param>
    /// <param name="gold"></param>
    public static void IncomeCash(int copper, int gold)
    {
        // Unlike PayCash and the Add methods, this adds without checking the sign.
        playerData.playerCopper += copper;
        playerData.playerGold += gold;
    }

    public static bool CanUpgrade(int point)
    {
		return true;
    }
    public static void UpgradeEvent(int point)
    {
        // Points are only taken away for a positive amount.
        if (point > 0)
        {
            playerData.playerPoint -= point;
        }
    }
    public static void ObtainEXP(int exp)
    {
        if (exp > 0)
        {
            playerData.playerPoint += exp;
        }
    }
	
	/// <summary>
	/// 加钱
	/// </summary>
	/// <param name="count"></param>
	public static void AddCopper(int count)
	{
		if (count > 0)
		{
		 playerData.playerCopper += count;
		}
	}
	/// <summary>
	/// 加黄金
	/// </summary>
	/// <param name="count"></param>
	public static void AddGold(int count)
	{
		if (count > 0)
		{
		 playerData.playerGold += count;
		}
	}
	/// <summary>
	/// 加经验
	/// </summary>
	/// <param name="count"></param>
	public static void AddEXP(int count)
	{
		if (count > 0)
		{
		 playerData.playerPoint += count;
		}
	}
    #endregion

	
	#region 为多玩家增加的存储改动
	/// <summary>
	/// Numbers other than 1 to 3 keep the previous keys. Call before LoadPlayerData so the load
	/// reads the chosen slot.
	/// </summary>
	public static void SelectPlayer(int slot){
		if (slot == 1)
        {
            playerDataPrefsName = playerKey01;
            playerDataPrefsBak = playerKeyBak01;
        }
        else
            if (slot == 2)
            {
                playerDataPrefsName = playerKey02;
                playerDataPrefsBak = playerKeyBak02;
            }
            else
                if (slot == 3)
                {
                    playerDataPrefsName = playerKey03;
                    playerDataPrefsBak = playerKeyBak03;
                }
        // The achievement store is switched to the same main key, so achievements follow the
        // chosen slot.
        AchievementCtrl.SelectPlayer(playerDataPrefsName);
	}

    /// <summary>
    /// 返回不同账号的前缀
    /// </summary>
	public static string PlayerName()
    {
        // Gives the prefix for per-slot keys such as scores and the plot flag. It is empty if the
        // main key matches none of the three slots.
        string name = string.Empty;
        if (playerDataPrefsName == playerKey01)
        {
            name = "wp";
        }
        else
            if (playerDataPrefsName == playerKey02)
            {
                name = "zr";
            }
            else
                if (playerDataPrefsName == playerKey03)
                {
                    name = "qb";
                }
        return name;
    }
	
	/// <summary>
	/// Slot 1 is in use until SelectPlayer picks another.
	/// </summary>
	static string playerDataPrefsName = playerKey01;
    static string playerDataPrefsBak = playerKeyBak01;

	public static void SavePlayerData(){
		string json = JsonWriter.Serialize(playerData);
        // The same ciphertext goes to both the main and the backup key, so LoadPlayerData can fall
        // back to the backup.
        PlayerPrefs.SetString(playerDataPrefsName, KMTools.Encrypt(json, password));
        PlayerPrefs.SetString(playerDataPrefsBak, KMTools.Encrypt(json, password));

        AchievementCtrl.SaveAchievement();
	}
	
	public static void LoadPlayerData(){
		
		// A missing key reads as an empty string before decryption.
		string encryptedStr = GetStr(playerDataPrefsName);
        string str = KMTools.Decrypt(encryptedStr, password);
      
        //首次进入游戏没有数据
        if (str == null || str == "null")
        {
            Debug.Log("首次进入游戏");
            // SaveNull builds and stores a default record. Its ciphertext is decrypted again so
            // that both cases go through the same parse below.
            encryptedStr = SaveNull();
            str = KMTools.Decrypt(encryptedStr, password);
        }
		
        playerData = ReadFileTool.JsonToClass<PlayerData>(str);

        //有数据，但没有正确解密
        if (playerData == null)
        {
            encryptedStr = GetStr(playerDataPrefsBak);
            str = KMTools.Decrypt(encryptedStr, password);
            playerData = ReadFileTool.JsonToClass<PlayerData>(str);

            if (playerData == null)
            {
                encryptedStr = SaveNull();
                str = KMTools.Decrypt(encryptedStr, password);
                playerData = ReadFileTool.JsonToClass<PlayerData>(str);
            }
        }
		
		// A record whose device ID differs from this install's is swapped for the backup. The
		// backup is used as long as it parses, without checking its device again.
		if (GetDeviceUniqueIdentifier() != playerData.device) {
			
			Debug.Log("设备名不同");
			encryptedStr = GetStr(playerDataPrefsBak);
            str = KMTools.Decrypt(encryptedStr, password);
            playerData = ReadFileTool.JsonToClass<PlayerData>(str);
			
			if (playerData == null)
            {
                encryptedStr = SaveNull();
                str = KMTools.Decrypt(encryptedStr, password);
                playerData = ReadFileTool.JsonToClass<PlayerData>(str);
            }
		}

        // The six worn items are rebuilt from the stored keys and levels, which is why
        // LoadJsonData must have run first. An empty key means an empty slot.
        if (string.IsNullOrEmpty(playerData.equippedWeapon))
        {
            statWeapon = null;
        }
        else
        {
            statWeapon = FindEquipStat(playerData.equippedWeapon, playerData.equippedWeaponLevel);
        }

        if (string.IsNullOrEmpty(playerData.equippedArmor))
        {
            statArmor = null;
        }
        else
        {
            statArmor = FindEquipStat(playerData.equippedArmor, playerData.equippedArmorLevel);
        }

        if (string.IsNullOrEmpty(playerData.equippedHelmet))
        {
            statHelmet = null;
        }
        else
        {
            statHelmet = FindEquipStat(playerData.equippedHelmet, playerData.equippedHelmetLevel);
        }


        if (string.IsNullOrEmpty(playerData.equippedBoots))
        {
            statBoot = null;
        }
        else
        {
            statBoot = FindEquipStat(playerData.equippedBoots, playerData.equippedBootsLevel);
        }

        if (string.IsNullOrEmpty(playerData.equippedNecklace))
        {
            statNecklace = null;
        }
        else
        {
            statNecklace = FindEquipStat(playerData.equippedNecklace, playerData.equippedNecklaceLevel);
        }

        if (string.IsNullOrEmpty(playerData.equippedRing))
        {
            statRing = null;
        }
        else
        {
            statRing = FindEquipStat(playerData.equippedRing, playerData.equippedRingLevel);
        }
	}


    public static void SaveLevelScore(int score)
    {
        // The key joins slot prefix, level name and difficulty, for example "wp" + "InitLevel_1_0"
        // + "Normal".
        PlayerPrefs.SetInt(PlayerName() + currentLevelName + difficulty.ToString(), score);
    }

    public static void SetLevel(string levelName)
    {
        // Sets the score to 0 for all three difficulties of the given level.
        PlayerPrefs.SetInt(PlayerName() + levelName + Difficulty.Easy.ToString(), 0);
        PlayerPrefs.SetInt(PlayerName() + levelName + Difficulty.Normal.ToString(), 0);
        PlayerPrefs.SetInt(PlayerName() + levelName + Difficulty.Hard.ToString(), 0);
    }
	
	public static int LoadLevelScore(){
		return PlayerPrefs.GetInt(PlayerName() + currentLevelName + difficulty.ToString(), 0);
	}
	

        public static string SaveNull()
    {
        // The record must exist before UnlockTower and SetEquipped run, because both write into
        // it. The device ID is stamped so the check in LoadPlayerData passes.
        playerData = new PlayerData();
		playerData.device = GetDeviceUniqueIdentifier();
			
        UnlockTower(StrKeyForTower.T0101_CrossBow);
        // The starting weapon is taken at level 1. The default record starts with 100 copper and
        // 50 gold.
        SetEquipped(EquipType.Weapon, FindEquipStat(EquipStrKey.equip_weapon_01.ToString(), 1));

        playerData.playerCopper = 100;
        playerData.playerGold = 50;
		
        string json = JsonWriter.Serialize(playerData);
        string encryptedStr = KMTools.Encrypt(json, password);
        // Only the main key is written here, not the backup.
        PlayerPrefs.SetString(playerDataPrefsName, encryptedStr);

        return encryptedStr;
    }


    #endregion

    #region player set/get
    /// <summary>
    /// With no default given, a missing key reads as 1, not 0.
    /// </summary>
    public static int GetInt(string key, int defaultValue = 1)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static string GetStr(string key, string defaultValue = "")
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }
    #endregion

    #region 待机事件
    public static void PauseAppEvent()
    {
        // Saves to the main key only, then replaces the record with an empty one. LoadPlayerData
        // must run before the record is used again.
        string json = JsonWriter.Serialize(playerData);
        PlayerPrefs.SetString(playerDataPrefsName, KMTools.Encrypt(json, password));

        playerData = new PlayerData();

    }
    #endregion


    #region 保存/读取游戏关卡进度

    public static int GetLevelScore(string levelName, string difficulty)
    {
        return PlayerPrefs.GetInt(PlayerName() + levelName + difficulty, 0);
    }



    #endregion


    #region 保存战斗数据

    /// <summary>
    /// 存储战斗数据
    /// </summary>
    public static void SaveBattleData()
    {
        string json = JsonWriter.Serialize(gameData);
        string encryptedStr = KMTools.Encrypt(json, password);
        // Stored under a single key that every slot shares, so it overwrites any earlier battle.
        PlayerPrefs.SetString(keyBattleData, encryptedStr);
    }

    /// <summary>
    /// 读取战斗数据
    /// </summary>
    public static void LoadBattleData()
    {
        gameData = new GameSceneData();
        // "null" is the fallback for a missing key. In that case gameData stays the new empty
        // instance made above.
        string value = GetStr(keyBattleData, "null");
        if (value != "null")
        {
            string str = KMTools.Decrypt(value, password);

            gameData = ReadFileTool.JsonToClass<GameSceneData>(str);
        }
    }

    #endregion

    #region 游戏内特殊事件记录

    public enum CZGameEvent
    {
        LevelWinAt, LevelLoseAt, RebornAt
    }

    /// <summary>
    /// 记录游戏特殊事件
    /// </summary>
    /// <param name="logEvent"></param>
    public static void LogGameEvent(CZGameEvent logEvent)
    {
    }


    #endregion


    #region 装备玩家的设备名属性

    private static bool isGetedDevice = false;
    private static string deviceID = string.Empty;

    public static string GetDeviceUniqueIdentifier()
    {
        // Computed once and then cached for the life of the process.
        if (!isGetedDevice)
        {
            int id = GetInt(deviceIDKey, 0);
            if (id == 0)
            {
                // Random.Range with int arguments excludes the upper bound, so the ID is 1 to
                // 99999. Zero is kept to mean that no ID is stored yet.
                id = UnityEngine.Random.Range(1, 100000);
                PlayerPrefs.SetInt(deviceIDKey, id);
            }

            // For example, a stored 4321 becomes "ID4321", the value LoadPlayerData compares with
            // the record's device.
            deviceID = "ID" + id;
            isGetedDevice = true;
        }

        return deviceID;
    }
    #endregion
}

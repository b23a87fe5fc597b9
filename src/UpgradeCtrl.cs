/*
 * Drives the upgrade screen, which shows either the character or one tower. Clicking a tower icon
 * or the character icon sets isSelectTower and rebuilds the view. The old slider block, detail
 * block and 3D model are destroyed, new ones are spawned from the prefabs and filled from the
 * current stats, and the spin control moves to the new model. BtnUpgrade then acts on whichever
 * was shown last: it spends EXP through GM, saves, and redraws.
 */
using UnityEngine;

public class UpgradeCtrl : MonoBehaviour
{
    public UILabel charName;
    public UILabel level;
    public UILabel charDesc;
    public UILabel nextLevelEXP;
    
    public GameObject sliderParent;
    public GameObject detailParent;

    public ValueDetailForChar charSliderPre;
    public DescDetailForChar charDetailPre;
    public ValueDetailForTower towerSliderPre;
    public DescDetailForTower towerDetailPre;
    public GameObject btnUpgrade;
    public GameObject effectUpgrade;
    public GameObject effectPoint;
    public AudioClip soundEffect;

    /// <summary>
    /// Instances spawned for the current view; each display method destroys them before building
    /// new ones.
    /// </summary>
    protected GameObject sliderObj;
    protected GameObject detailObj;

    protected UITower lastTower;
    protected StatTower statTower;
    protected bool isSelectTower = false;


    public UILabel labUpgrade;
    /// <summary>
    /// Copy of the character stats with equipment bonuses added, so GM's stats stay unchanged and
    /// ValueDetailForChar can show the difference.
    /// </summary>
    protected StatChar stat;
    protected StatChar statChar
    {
        get
        {
            return GM.getStatChar;
        }
    }
    public GameObject modelPos;//模型放的位置
    public GameObject charPrefab;//模型
    protected GameObject current;//当前正在显示的游戏物体
    /// <summary>
    /// Kept across model swaps so the new model takes the old one's rotation.
    /// </summary>
    protected Vector3 localRot = Vector3.zero;//模型的旋转
    public SpinWithMouse spiModelObj;//旋转控制

    public static UpgradeCtrl self;


    void Awake()
    {
        self = this;
    }

    /// <summary>
    /// Shows the character each time the screen is enabled, but only after MenuCtrl.Init has run.
    /// </summary>
    void OnEnable()
    {
        if (MenuCtrl.self != null && MenuCtrl.self.isInit == true)
        {
            BtnUIChar();
        }
    }
    /// <summary>
    /// 点击按钮塔
    /// </summary>
    /// <param name="uiT"></param>
    public void BtnUITower(UITower uiT)
    {
        isSelectTower = true;
        lastTower = uiT;

        statTower = lastTower.stat;

        DisPlayTowerInfo();

    }
    /// <summary>
    /// 显示塔信息
    /// </summary>
    void DisPlayTowerInfo()
    {
        if (detailObj != null) Destroy(detailObj);
        if (sliderObj != null) Destroy(sliderObj);

        // Read again through UITower.stat, which fetches a fresh stat once the tower's level has
        // changed.
        statTower = lastTower.stat;
        charDesc.text = statTower.Desc;
        charName.text = statTower.Name;
        level.text = Localization.instance.Get("level") + "： " + statTower.level.ToString();
        sliderObj = KMTools.AddChild<ValueDetailForTower>(sliderParent, towerSliderPre).Refresh(statTower);
        detailObj = KMTools.AddChild<DescDetailForTower>(detailParent, towerDetailPre).Refresh(statTower);
        // Level 10 is the tower cap. At the cap only the texts change, and BtnUpgrade ignores
        // presses because its level check fails.
        if (statTower.level != 10)
        {
            nextLevelEXP.text = "[7FFF00]" + statTower.needEXP + "[-]";
            KMTools.SetActive(btnUpgrade, true);
            labUpgrade.text = Localization.instance.Get("upgrade");
        }
        else
        {
            nextLevelEXP.text = string.Empty;
            labUpgrade.text = Localization.instance.Get("maxLevel");
        }
        // The new model keeps the old model's rotation; the first model faces 180 degrees about y.
        if (current != null)
        {
            localRot = current.transform.localEulerAngles;
            Destroy(current);
        }
        else
        {
            localRot = new Vector3(0, 180, 0);
        }
        current = KMTools.AddGameObj(modelPos, lastTower.modelPrefab);
        current.transform.localEulerAngles = this.localRot;
        KMTools.SetActive(current, true);

        spiModelObj.target = current.transform;
    }


    /// <summary>
    /// 点击人物图标
    /// </summary>
    public void BtnUIChar()
    {
        isSelectTower = false;
        DisplayCharInfo();
    }
    /// <summary>
    /// 显示人物信息
    /// </summary>
    void DisplayCharInfo()
    {
        if (detailObj != null) Destroy(detailObj);
        if (sliderObj != null) Destroy(sliderObj);

        // Copying before adding equipment keeps repeated displays from stacking bonuses onto the
        // shared stats.
        stat = this.statChar.Copy();
        AddEquipStat();
        charName.text = stat.Name;
        level.text = Localization.instance.Get("level") + "： " + stat.level.ToString();
        charDesc.text = stat.Desc;
        detailObj = KMTools.AddChild<DescDetailForChar>(detailParent, charDetailPre).gameObject;
        sliderObj = KMTools.AddChild<ValueDetailForChar>(sliderParent, charSliderPre).Refresh(stat);
        // Level 30 is the character cap, checked on the base stats; needEXP is read from the copy.
        if (statChar.level < 30)
        {
            nextLevelEXP.text = "[7FFF00]" + stat.needEXP + "[-]";
            KMTools.SetActive(btnUpgrade, true);
            labUpgrade.text = Localization.instance.Get("upgrade");
        }
        else
        {
            nextLevelEXP.text = string.Empty;
            labUpgrade.text = Localization.instance.Get("maxLevel");
        }
        if (current != null)
        {
            localRot = current.transform.localEulerAngles;
            Destroy(current);
        }
        else
        {
            localRot = new Vector3(0, 180, 0);
        }
        current = KMTools.AddGameObj(modelPos, charPrefab);
        current.transform.localScale = charPrefab.transform.localScale;

        current.transform.localEulerAngles = this.localRot;
        KMTools.SetActive(current, true);

        //给当前物体添加碰撞
        SphereCollider col = current.AddComponent<SphereCollider>();
        // A trigger sphere with radius 1.2, centered 0.78 up, gives the model a hit area. Its own
        // SpinWithMouse turns it at speed 3.
        col.radius = 1.2f;//根据当前物体设置大小
        Vector3 v = col.center;
        v.y = 0.78f;
        col.center = v;
        col.isTrigger = true;				//设置碰撞器为游戏触发器
        //给当前物体添加组件
        SpinWithMouse spin_mouse = current.AddComponent<SpinWithMouse>();
        spin_mouse.target = current.transform;
        spin_mouse.speed = 3;

        spiModelObj.target = current.transform;
    }

    /// <summary>
    /// 按下升级按钮
    /// </summary>
    void BtnUpgrade()
    {
        if (isSelectTower)
        {
            var s = statTower;
            // With enough EXP, it spends the EXP, raises the level, saves and redraws to show the
            // new stats and cost; the effect is destroyed after 2 s. Without enough EXP, the
            // cash-out popup opens.
            if (s.level < 10)
            {
                if (GM.CanUpgrade(s.needEXP))
                {
                    GM.UpgradeEvent(s.needEXP);
                    GM.UpgradeTower(s.strKey);
                    GM.SavePlayerData();
                    this.DisPlayTowerInfo();

                    Destroy(KMTools.AddGameObj(effectPoint, effectUpgrade), 2);
                    //成就
                    AchievementCtrl.curAch.allCharsLevels++;
                    AchievementCtrl.RefreshAch(15);
                    NGUITools.PlaySound(soundEffect);
                }
                else
                {
                    UIPopupCtrl.self.DisplayCashOut();
                }
            }
        }
        else
        {
            var s = GM.getStatChar;
            // Same steps for the character, plus the character-level counter. UpgradeChar runs
            // before UpgradeEvent, with s captured before the upgrade.
            if (s.level < 30)
            {
                if (GM.CanUpgrade(s.needEXP))
                {
                    GM.UpgradeChar();
                    GM.UpgradeEvent(s.needEXP);
                    GM.SavePlayerData();
                    DisplayCharInfo();

                    Destroy(KMTools.AddGameObj(effectPoint, effectUpgrade), 2);
                    //成就
                    AchievementCtrl.curAch.charLevel++;
                    AchievementCtrl.curAch.allCharsLevels++;
                    AchievementCtrl.RefreshAch(15);
                    AchievementCtrl.RefreshAch(14);
                    NGUITools.PlaySound(soundEffect);
                }
                else
                {
                    UIPopupCtrl.self.DisplayCashOut();
                }
            }
        }
    }
    /// <summary>
    /// 当前装备的装备数值
    /// </summary>
    protected void AddEquipStat()
    {
        // Adds each of the six slots' bonuses to stat; a null slot is skipped.
        StatEquip equip = GM.GetEquipped(EquipType.Cloth);
        if (equip != null) AddEquipStat(equip);
        equip = GM.GetEquipped(EquipType.Boot);
        if (equip != null) AddEquipStat(equip);
        equip = GM.GetEquipped(EquipType.Necklace);
        if (equip != null) AddEquipStat(equip);
        equip = GM.GetEquipped(EquipType.Helmet);
        if (equip != null) AddEquipStat(equip);
        equip = GM.GetEquipped(EquipType.Ring);
        if (equip != null) AddEquipStat(equip);
        equip = GM.GetEquipped(EquipType.Weapon);
        if (equip != null) AddEquipStat(equip);
    }
    /// <summary>
    /// Adds HP, MP, ATK, DEF, moveSpeed and hitRecover; force is left alone. Example: base HP 500
    /// plus a 60 HP item gives 560.
    /// </summary>
    protected void AddEquipStat(StatEquip s)
    {
        this.stat.HP += s.HP;// 人物生命
        this.stat.MP += s.MP;
        this.stat.ATK += s.ATK;
        this.stat.DEF += s.DEF;
        this.stat.moveSpeed += s.moveSpeed;
        this.stat.hitRecover += s.hitRecover;//硬直时间
    }
}

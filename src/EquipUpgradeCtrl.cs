/*
 * Runs the upgrade screen for the equipment in PropsCtrl's current slot. BtnToUpgradePnl shows the
 * panel with the current and next-level stats. An EnableSlider method stores the cost and payment
 * type and starts a progress slider, which Update advances until it reaches 1 and the upgrade
 * settles. Copper upgrades succeed by a level-dependent chance, gold upgrades always succeed, and
 * level 10 is refused at each entry point.
 */
using UnityEngine;

public class EquipUpgradeCtrl : MonoBehaviour
{
    /// <summary>
    /// Row prefabs, one per stat. RefreshStat instantiates the matching one for each stat the
    /// current equipment has nonzero.
    /// </summary>
    public EquipUpgradeInfo preHP, preMP, preATK, preDEF, preMoveSpeed, preHitRecover, preForce, preMPRecover;

    public UISlider sliUpgrading;

    public GameObject pnlUpgrade;
    public GameObject pnlUpgrading;
    public GameObject pnlSucceed;
    public GameObject pnlFail;
    public GameObject pnlFull;

    public UISprite sprEquip;
    public UILabel labNameEquip;
    public UILabel labLevelEquip;
    public UILabel labCopperUpgrade;
    public UILabel labGoldUpgrade;
    public UILabel labSucceesRate;

    public UITable tblStat;

    public AudioClip soundEffectSuccess;
    public AudioClip soundEffectFail;


    /// <summary>
    /// Maps the current item's level to a percentage chance; for example, level 4 gives 80. Level
    /// 10 gives 0, and levels outside 1 to 10 keep the default of 100.
    /// </summary>
    protected int successRate
    {
        get
        {
            var rate = 100;
            var level = PropsCtrl.self.currentSlot.props.stat.level;
            switch (level)
            {
                case 1: rate = 100; break;
                case 2: rate = 95; break;
                case 3: rate = 90; break;
                case 4: rate = 80; break;
                case 5: rate = 70; break;
                case 6: rate = 60; break;
                case 7: rate = 50; break;
                case 8: rate = 40; break;
                case 9: rate = 30; break;
                case 10: rate = 0; break;
            }
            return rate;
        }
    }


    /// <summary>
    /// Set by the EnableSlider methods and cleared once an upgrade settles. While it is true,
    /// Update drives the slider every frame.
    /// </summary>
    protected bool isUpgrading;

    /// <summary>
    /// Chooses, at settle time, between the copper path with a roll and the gold path without one.
    /// </summary>
    protected bool isCopper;

    /// <summary>
    /// The cost passed in by the upgrade buttons and used when the upgrade settles.
    /// </summary>
    protected int cashCount;

    /// <summary>
    /// The Lerp parameter. It grows by half of the frame time each frame and is reset to 0 for each
    /// upgrade.
    /// </summary>
    protected float paramTime;

    public static EquipUpgradeCtrl self;

    public PropsCtrl propsCtrl;

    void Awake()
    {
        EquipUpgradeCtrl.self = this;
    }

    // Use this for initialization
    void Start()
    {
        if (propsCtrl == null)
            propsCtrl = PropsCtrl.self;
    }

    // Update is called once per frame
    void Update()
    {
        if (isUpgrading)
        {
            UpgradeSlider();
        }
    }

    /// <summary>
    /// paramTime reaches 1 after at most two seconds of frames, and Lerp then returns exactly 1.
    /// Before that, the value closes a growing fraction of the gap each frame. Example at 60 fps:
    /// after one frame paramTime is about 0.0083, so the slider moves about 0.8 percent.
    /// </summary>
    protected void UpgradeSlider()
    {
        //速度不定

        paramTime += Time.deltaTime * 0.5f;

        sliUpgrading.sliderValue = Mathf.Lerp(sliUpgrading.sliderValue, 1f, paramTime);

        // Exact equality works because Lerp, with t clamped at 1, returns the target itself.
        if (sliUpgrading.sliderValue == 1f)
        {
            // The level is read again from the item at settle time. At 10, only the full panel is
            // shown and nothing is paid or counted.
            if (propsCtrl.currentSlot.props.stat.level != 10)
            {
                if (isCopper)
                {
                    //按成功机率计算强化结果
                    var isSucceed = CalcResult();
                    if (isSucceed)
                    {
                        GM.UpgradeEquipByCopper(propsCtrl.currentSlot, cashCount);

                        KMTools.SetActive(pnlSucceed, true);

                        NGUITools.PlaySound(soundEffectSuccess);
                    }
                    else
                    {
                        NGUITools.PlaySound(soundEffectFail);

                        // A failed roll still charges cashCount through PayCash, with 0 as the
                        // second amount, and counts toward achievement 17.
                        GM.PayCash(cashCount, 0);
                        KMTools.SetActive(pnlFail, true);

                        AchievementCtrl.curAch.upgradeEquipFails++;
                        AchievementCtrl.RefreshAch(17);
                    }
                }
                else
                {
                    GM.UpgradeEquipByGold(propsCtrl.currentSlot, cashCount);

                    KMTools.SetActive(pnlSucceed, true);

                    NGUITools.PlaySound(soundEffectSuccess);
                }

                // Counted for every settled upgrade, whether it is copper or gold and whether it
                // succeeded or failed.
                AchievementCtrl.curAch.upgradeEquipCount++;
                AchievementCtrl.RefreshAch(18);
                AchievementCtrl.RefreshAch(16);
                
                KMTools.SetActive(pnlUpgrading, false);
                isUpgrading = false;
            }
            else
            {
                KMTools.SetActive(pnlFull, true);
            }

        }
    }

    /// <summary>
    /// The copper button's entry point. A level-10 item gets the full panel. Otherwise it resets
    /// the slider and paramTime to 0, marks the upgrade as copper with the given cost, and swaps
    /// the upgrade panel for the progress panel.
    /// </summary>
    public void EnableSliderByCopper(int count)
    {
        var e = propsCtrl.currentSlot.props.GetComponent<Equip>().eStat;
        if (e.level != 10)
        {
            paramTime = 0f;

            sliUpgrading.sliderValue = 0f;
            isCopper = true;
            isUpgrading = true;
            cashCount = count;
            KMTools.SetActive(pnlUpgrading, true);
            KMTools.SetActive(pnlUpgrade, false);
        }
        else
        {
            KMTools.SetActive(pnlFull, true);
        }
    }

    /// <summary>
    /// The same start sequence as the copper version, but isCopper is false, so the upgrade settles
    /// without a roll.
    /// </summary>
    public void EnableSliderByGold(int count)
    {

        var e = propsCtrl.currentSlot.props.GetComponent<Equip>().eStat;
        if (e.level != 10)
        {
            paramTime = 0f;

            sliUpgrading.sliderValue = 0f;
            isCopper = false;
            isUpgrading = true;
            cashCount = count;
            KMTools.SetActive(pnlUpgrading, true);
            KMTools.SetActive(pnlUpgrade, false);
        }
        else
        {
            KMTools.SetActive(pnlFull, true);
        }
    }

    protected bool CalcResult()
    {
        // Rolls against successRate; at rate 0 the level-10 check has already stopped the roll.
        return KMTools.OddsByInt(successRate);
    }

    /// <summary>
    /// Opens the upgrade panel and fills it through RefreshStat, unless the item is already at
    /// level 10.
    /// </summary>
    public void BtnToUpgradePnl()
    {
        var e = propsCtrl.currentSlot.props.GetComponent<Equip>().eStat;
        if (e.level != 10)
        {
            KMTools.SetActive(pnlUpgrade, true);

            RefreshStat();
        }
        else
        {
            KMTools.SetActive(pnlFull, true);

        }
    }

    protected void RefreshStat()
    {
        var current = propsCtrl.currentSlot.props.GetComponent<Equip>().eStat;
        // The next level's stats are looked up by key and level + 1. This is reached only below
        // level 10, through BtnToUpgradePnl.
        var next = GM.FindEquipStat(current.strKey, current.level + 1);

        labSucceesRate.text = this.successRate + "%";

        sprEquip.spriteName = current.strKey;
        labLevelEquip.text = current.level.ToString();
        labNameEquip.text = current.Name;
        
        labCopperUpgrade.text = current.upgradeCostByCopper.ToString();
        labGoldUpgrade.text = current.upgradeCostByGlod.ToString();

        // Old rows are deactivated before Destroy because Destroy takes effect only at the end of
        // the frame, while the table is repositioned in this same frame.
        foreach (Transform t in tblStat.transform)
        {
            t.gameObject.SetActive(false);
            Destroy(t.gameObject);
        }

        EquipUpgradeInfo info;
        // A row appears only for stats that are nonzero at the current level. For example,
        // equipment with ATK 12 and every other stat 0 gets a single ATK row showing the current
        // and next values.
        if (current.HP != 0)
        {
            info=KMTools.AddChild<EquipUpgradeInfo>(tblStat.gameObject, preHP);
            info.labPrevious.text = current.HP.ToString();
            info.labAfter.text = next.HP.ToString();
        }
        if (current.MP != 0)
        {
            info = KMTools.AddChild<EquipUpgradeInfo>(tblStat.gameObject, preMP);
            info.labPrevious.text = current.MP.ToString();
            info.labAfter.text = next.MP.ToString();
        }
        if (current.ATK != 0)
        {
            info = KMTools.AddChild<EquipUpgradeInfo>(tblStat.gameObject, preATK);
            info.labPrevious.text = current.ATK.ToString();
            info.labAfter.text = next.ATK.ToString();
        }
        if (current.DEF != 0)
        {
            info = KMTools.AddChild<EquipUpgradeInfo>(tblStat.gameObject, preDEF);
            info.labPrevious.text = current.DEF.ToString();
            info.labAfter.text = next.DEF.ToString();
        }
        if (current.moveSpeed != 0)
        {
            info = KMTools.AddChild<EquipUpgradeInfo>(tblStat.gameObject, preMoveSpeed);
            info.labPrevious.text = current.moveSpeed.ToString();
            info.labAfter.text = next.moveSpeed.ToString();
        }
        if (current.hitRecover != 0)
        {
            info = KMTools.AddChild<EquipUpgradeInfo>(tblStat.gameObject, preHitRecover);
            info.labPrevious.text = current.hitRecover.ToString();
            info.labAfter.text = next.hitRecover.ToString();
        }
        if (current.force != 0)
        {
            info = KMTools.AddChild<EquipUpgradeInfo>(tblStat.gameObject, preForce);
            info.labPrevious.text = current.force.ToString();
            info.labAfter.text = next.force.ToString();
        }
        if (current.MPRecover != 0)
        {
            info = KMTools.AddChild<EquipUpgradeInfo>(tblStat.gameObject, preMPRecover);
            info.labPrevious.text = current.MPRecover.ToString();
            info.labAfter.text = next.MPRecover.ToString();
        }

        // Asks the UITable to lay out the new rows.
        tblStat.repositionNow = true;
    }
}

/*
 * Runs the main menu. On load it reads the game data. On the first start of a session it picks a
 * language; on later starts it opens the detail panel and calls Init, which sets up the level
 * lists, tower locks, props, equipment and achievements. Once Init has set isInit, LateUpdate
 * watches the global copper, gold and EXP counts and pushes text to every label registered through
 * the AddDelegate methods. Purchase buttons go straight to IAPController.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuCtrl : MonoBehaviour
{
    public GameObject commonPanel;
    public GameObject startToPanel;
    public List<GameObject> panels = new List<GameObject>();

    // 大类表
    public BigLevel[] AllBigLevels;

    #region IAP
    /// <summary>
    /// Picks the iOS panel on iPhone, the ChinaMM panel when that plugin type is set, and the
    /// Android panel for any other plugin type.
    /// </summary>
    public GameObject iapPanelMain
    {
        get
        {
            return (Application.platform == RuntimePlatform.IPhonePlayer) ? iapPanelMainForIOS :
                (KMGlobalVar.iapPluginType == KMGlobalVar.IAPPluginType.ChinaMM) ? iapPanelMainForChinaMM :
                (KMGlobalVar.iapPluginType == KMGlobalVar.IAPPluginType.Default) ? iapPanelMainForAndroid:iapPanelMainForAndroid;
        }
    }
    public GameObject iapPanelMainForIOS;
    public GameObject iapPanelMainForAndroid;
    public GameObject iapPanelMainForChinaMM;
    public GameObject iapPanelDialog;
    public GameObject[] iapDialogContents;
    #endregion

    #region 费用
    /// <summary>
    /// Counts last shown in full; LateUpdate compares them with the live GM values to detect a
    /// change.
    /// </summary>
    private int previousCopper;
    private int previousGold;
    private int previousEXP;
    /// <summary>
    /// Count-up progress from 0 to 1, advanced by frame time and reset to 0 when a count-up ends.
    /// </summary>
    private float copperParam;
    private float expParam;

    /// <summary>
    /// Set only by Init; until then LateUpdate does nothing and UpgradeCtrl skips its refresh on
    /// enable.
    /// </summary>
    public bool isInit = false;

    private delegate void UpdateValue(string value);
    private UpdateValue updateCopperDel;
    private UpdateValue updateGoldDel;
    private UpdateValue updateEXPDel;
    #endregion

    public static MenuCtrl self;

    #region MonoBehavior Function
    void Awake()
    {
        PlayerPrefs.DeleteKey("Language");

        GM.LoadJsonData();
        LayerMaskCtrl.Init();
        self = this;

        Time.timeScale = 1.0f;

    }
    void Start()
    {
        // GM.isStart is static, so only the first menu start after launch takes this branch.
        if (GM.isStart == false)
        {
            GM.isStart = true;
            //设置当前语言 如果没有字符串，语言设置取族系统语言
            if (PlayerPrefs.GetString("LanguageKey", string.Empty).Length < 3)
            {
                PlayerPrefs.SetString("LanguageKey", "true");
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.Chinese:
                        Localization.instance.currentLanguage = "Chinese";
                        break;
                    case SystemLanguage.Korean:
                        Localization.instance.currentLanguage = "Korean";
                        break;
                    case SystemLanguage.Japanese:
                        Localization.instance.currentLanguage = "Japanese";
                        break;
                    default:
                        Localization.instance.currentLanguage = "English";
                        break;
                }
            }
        }
        else
        {
            // Avoids a second AppPauseEvent, which LoadPlayerData may already have added.
            if (gameObject.GetComponent<AppPauseEvent>() == null)
            {
                gameObject.AddComponent<AppPauseEvent>();
            }

            ToDetailPanel();
            Init();

        }
        IAPController.instance.Init();
    }
    #endregion

    public void LoadPlayerData()
    {
        GM.LoadPlayerData();

        if (gameObject.GetComponent<AppPauseEvent>() == null)
        {
            gameObject.AddComponent<AppPauseEvent>();
        }
    }
    #region Each Code
    public void Init()
    {
        // The first big level always initializes; each later one does so only when the one before
        // reports isUnlockAll, so level 2 is skipped while level 1's flag is false.
        for (int i = 0; i < AllBigLevels.Length; i++)
        {
            if (i == 0) AllBigLevels[i].Init();
            else
                if (AllBigLevels[i - 1].isUnlockAll)
                    AllBigLevels[i].Init();
        }
        UnlockSkillCtrl.self.UnlockTower();
        PropsCtrl.self.Init();
        EquipCtrl.self.Init();
        LocalAchieveCtrl.self.Init();

        isInit = true;
    }
    #endregion

    #region Common Function
    void LateUpdate()
    {
        if (isInit == false) return;
        // Copper counts up over about one second. Mathf.Lerp clamps copperParam to 0..1. Example:
        // going from 100 to 300, after 0.25 s the label reads 150; when copperParam reaches 1 the
        // exact count is shown and stored. With no label registered, nothing advances.
        if (previousCopper != GM.copperCount)
        {
            if (updateCopperDel != null)
            {
                copperParam += Time.deltaTime;
                updateCopperDel(((int)Mathf.Lerp(previousCopper, GM.copperCount, copperParam)) + "");
                if (copperParam >= 1)
                {
                    copperParam = 0;
                    previousCopper = GM.copperCount;
                    updateCopperDel(previousCopper + "");
                }
            }
        }
        // Gold is not animated; the new value is shown at once and stored even with no listener.
        if (previousGold != GM.goldCount)
        {
            if (updateGoldDel != null)
            {
                updateGoldDel(GM.goldCount + "");
            }
            previousGold = GM.goldCount;
        }
        // EXP counts up like copper. The delegate is checked first, so with no listener the change
        // is never recorded.
        if (updateEXPDel != null && previousEXP != GM.pointCount)
        {
            expParam += Time.deltaTime;
            updateEXPDel(((int)Mathf.Lerp(previousEXP, GM.pointCount, expParam)) + "");
            if (expParam >= 1)
            {
                updateEXPDel(GM.pointCount + "");
                previousEXP = GM.pointCount;
                expParam = 0;
            }
        }
    }


    /// <summary>
    /// Shows go and hides every other registered panel. A panel that is not in the list stays as it
    /// is. isToOrigin moves go to the world origin.
    /// </summary>
    public void ToPanel(GameObject go, bool isToOrigin)
    {
        KMTools.SetActive(go, true);
        for (int i = 0; i < panels.Count; i++)
        {
            if (panels[i] != go)
            {
                KMTools.SetActive(panels[i], false);
            }
        }

        if (isToOrigin)
        {
            go.transform.position = Vector3.zero;
        }
    }
    /// <summary>
    /// commonPanel is activated after ToPanel, so it ends up visible at the origin even if it is in
    /// panels and was just hidden.
    /// </summary>
    public void ToDetailPanel()
    {
        ToPanel(startToPanel, true);
        KMTools.SetActive(commonPanel, true);
        commonPanel.transform.position = Vector3.zero;
    }

    #endregion
    /// <summary>
    /// Each added label gets every update; adding one twice makes it update twice.
    /// </summary>
    public void AddDelegateCopperUpdate(UILabCopper lab)
    {
        updateCopperDel += lab.UpdateCopper;
    }
    public void AddDelegateGoldUpdate(UILabGold lab)
    {
        updateGoldDel += lab.UpdateGold;
    }
    public void AddDelegateEXPUpdate(UILabEXP lab)
    {
        updateEXPDel += lab.UpdateEXP;
    }

    public void BtnShowMoreApps()
    {
        Chartboost.showMoreApps();
    }

    #region iap
    public void ShowConvertGoldsToFewCoppersWin()
    {
        IAPController.instance.ShowConvertGoldsToFewCoppersWin();
    }
    public void ShowConvertGoldsToSomeCoppersWin()
    {
        IAPController.instance.ShowConvertGoldsToSomeCoppersWin();
    }
    public void ShowIAPMainPanel()
    {
        IAPController.instance.ShowIAPMainPanel();
    }
    public void ShowRemoveADWin()
    {
        IAPController.instance.ShowRemoveADWin();
    }
    /// <summary>
    /// 取消购买
    /// </summary>
    public void PurchaseCancled()
    {
        IAPController.instance.PurchaseCancled();
    }
    /// <summary>
    /// 购买失败
    /// </summary>
    public void PurchaseFailed()
    {
        IAPController.instance.PurchaseFailed();
    }
    #endregion


}

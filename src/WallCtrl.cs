/*
 * Manages an offer wall whose points the player can trade for gold or experience. The provider is
 * read from PlayerPrefs and defaults to TapJoy. Start adds the free button and the provider's
 * buttons, and LateUpdate polls the balance every 1000 frames and refreshes the labels when it
 * changed. Each redeem handler converts points, saves, spends points at the provider and
 * refreshes, behind a three-second gate against repeated clicks.
 */
using UnityEngine;

public class WallCtrl : MonoBehaviour {

    public enum WallType
    {
        /// <summary>
        /// 有米
        /// </summary>
        YouMi = 1,
        /// <summary>
        /// ＴＡＰＪＯＹ
        /// </summary>
        TapJoy = 2,
    }

    //因为预设在其他物体，第一次要初始化这个值--2012.11.05
    private const string WALL_Prefs_KEY = "WallType";

    /// <summary>
    /// Cached in a static field, so all instances share one provider for the whole run. A missing
    /// or zero stored value writes TapJoy (2) back, so later launches read it.
    /// </summary>
    public static WallType wallType
    {
        get
        {
            // currentWallType is 0 only before the first read, since every later value is a nonzero
            // enum value.
            if (currentWallType == 0)
            {
                currentWallType = PlayerPrefs.GetInt(WALL_Prefs_KEY, 0);
                if (currentWallType == 0)
                {
                    PlayerPrefs.SetInt(WALL_Prefs_KEY, (int)WallType.TapJoy);
                    currentWallType = (int)WallType.TapJoy;
                }
            }
            return (WallType)currentWallType;
        }
    }

    private static int currentWallType;

    /// <summary>
    /// 是否显示广告
    /// </summary>
    public bool isShowADWall
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// score number
    /// </summary>
    public int score
    {
        get
        {
            // Queries the provider on every read, so Refresh and the LateUpdate poll each make a
            // fresh query.
            return wallType == WallType.YouMi ? KMYouMi.PointsRemained() : TapjoyPlugin.QueryTapPoints();
        }
    }

    public UILabel labScore;

    public UILabel labRedeemGold;

    public UILabel labRedeemEXP;

    public UITable iapTable;

    public GameObject freeBtnPrefab;

    public GameObject youmiButtonsPrefab;

    public GameObject tapjoyButtonsPrefab;

    public GameObject tapjoyButtonsPrefabForAndriod;

    public GameObject[] allObjFromWall; //仅包括友盟 or taptoy(需要销毁的物体)

#region 
    /// <summary>
    /// 兑换金币
    /// </summary>
    int redeemGoldCount { get { return currentScore / 10; } }

    /// <summary>
    /// 兑换经验值
    /// </summary>
    int redeemEXPCount { get { return currentScore * 5; } }

    /// <summary>
    /// Starts at -1, so the first poll differs from any balance of 0 or more and Refresh runs.
    /// Until then the redeem counts are -1/10 = 0 and -5, which the &gt; 0 checks reject.
    /// </summary>
    int currentScore = -1;

    public GameObject iapPanel;
    public GameObject wallInfoPanel;

    public static WallCtrl instance;

    /// <summary>
    /// Starts true. A redeem sets it to false, and LateUpdate sets it back once more than three
    /// seconds have passed since timeParam.
    /// </summary>
    bool isClickRedeem=true;

    float timeParam;

#endregion

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        InitWall();
    }

    void LateUpdate()
    {
        // Polls only when frameCount is a multiple of 1000, about every 17 seconds at 60 fps.
        if (Time.frameCount % 1000 == 0)
        {
            if (this.currentScore != this.score)
            {
                this.Refresh();
            }
        }

        if (Time.time - timeParam > 3f)
        {
            isClickRedeem = true;
        }
    }

    void InitWall()
    {
        if (isShowADWall)
        {
            InsertButtonToTable();
            if (wallType == WallType.YouMi)
            {
                KMTools.AddGameObj(wallInfoPanel, youmiButtonsPrefab);
            }
            else
            {
                // Any provider other than YouMi gets tapjoyButtonsPrefabForAndriod.
                KMTools.AddGameObj(wallInfoPanel, tapjoyButtonsPrefabForAndriod);
            }
        }
        else
        {
            foreach (var o in this.allObjFromWall)
            {
                DestroyImmediate(o);
            }
            enabled = false;

        }
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    void Refresh()
    {
        currentScore = this.score;
        labScore.text = currentScore.ToString();
        labRedeemGold.text = this.redeemGoldCount.ToString();
        labRedeemEXP.text = this.redeemEXPCount.ToString();
    }

    void InsertButtonToTable()
    {
        KMTools.AddGameObj(iapTable.gameObject, freeBtnPrefab);
        iapTable.repositionNow = true;
    }

    void BtnRedeemGold()
    {
        // Uses the points cached by the last Refresh, not a fresh query. Example: a currentScore
        // of 57 gives 5 gold, and 50 points are spent at TapJoy, leaving 7.
        if (this.redeemGoldCount > 0 && isClickRedeem)
        {
            isClickRedeem = false;
            timeParam = Time.time;

            Debug.Log("redeem gold");
            GM.AddGold(this.redeemGoldCount);
            GM.SavePlayerData();
            if (wallType == WallType.YouMi)
            {
                KMYouMi.PointsClear();
            }
            else
            {
                // Spends only the points converted: the remainder and points earned since stay.
                TapjoyPlugin.SpendTapPoints(this.redeemGoldCount * 10);
            }

            BtnCloseWallPanel();
        }
    }

    void BtnRedeemEXP()
    {
        // Example: a currentScore of 57 gives 285 experience, and TapJoy is charged the whole
        // cached 57.
        if (this.redeemEXPCount > 0 && isClickRedeem)
        {
            isClickRedeem = false;
            timeParam = Time.time;

            Debug.Log("redeem exp");
            GM.AddEXP(this.redeemEXPCount);
            GM.SavePlayerData();
            if (wallType == WallType.YouMi)
            {
                KMYouMi.PointsClear();
            }
            else
            {
                TapjoyPlugin.SpendTapPoints(this.currentScore);
            }

            BtnCloseWallPanel();
        }

    }

    public void BtnToWall()
    {
        // Opens the TapJoy offers when it is the provider, and the YouMi wall otherwise.
        if (wallType == WallType.TapJoy)
        {
            TapjoyPlugin.ShowOffers();
        }
        else
        {
            KMYouMi.ShowYouMiWall();
        }
    }

    public void BtnToWallPanelInMenu()
    {
        // Swaps the purchase panel for the wall info panel.
        KMTools.SetActive(iapPanel,false);
        KMTools.SetActive(wallInfoPanel, true);
    }

    public void BtnCloseWallPanel()
    {
        KMTools.SetActive(wallInfoPanel, false);
        // The redeemed points are spent: show (and redeem) what is left, not the last poll.
        Refresh();
    }


}

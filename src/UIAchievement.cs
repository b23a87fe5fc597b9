/*
 * Shows one achievement row: a description, award badges and a claim button whose text, collider
 * and background sprite show the undone, claimable or claimed state. Init must supply the
 * AchievementParam before ChangeDesc or BtnGet use it.
 */
using UnityEngine;

public class UIAchievement : MonoBehaviour
{

    protected const string nameDontDone = "btn_bg_gray";
    protected const string nameGot = "dlg_check_bg";
    protected const string nameDone = "btn_box";

    public LabelInGroup btnGetAward;
    public UILabel labDesc;
    public UITable tblAwards;
    public UISprite spr;

    protected AchievementParam achParam;

    public void Init(AchievementParam ach)
    {
        this.achParam = ach;
    }

    //增加奖励
    public void AddAward(LabelInGroup pre, int count)
    {
        // Adds a copy of pre under the table, labels it "+count", and asks the table to lay out
        // again.
        KMTools.AddChild<LabelInGroup>(tblAwards.gameObject, pre, true).labTarget.text = "+" + count;
        tblAwards.repositionNow = true;
    }
    //更改描述
    public void ChangeDesc(string desc)
    {
        labDesc.text = desc;
        // Keys the UILocalize to "AchDesc" plus the index so the text follows the language; the
        // component is added if absent.
        UILocalize localize = labDesc.GetComponent<UILocalize>();
        if (localize == null)
        {
            localize = labDesc.gameObject.AddComponent<UILocalize>();
        }

        localize.key = "AchDesc" + achParam.index;
    }
    //刷新按钮
    public void RefreshButton(int isDone, int isGet)
    {
        // isDone 0 means undone; otherwise isGet 0 means claimable and any other value means
        // claimed.
        if (isDone == 0)
        {
            btnGetAward.labTarget.text = Localization.instance.Get("undone");
            btnGetAward.collider.enabled = false;
            spr.spriteName = nameDontDone;
        }
        else
        {
            if (isGet == 0)//没拿到
            {
                btnGetAward.collider.enabled = true;
                btnGetAward.labTarget.text = Localization.instance.Get("get");
                spr.spriteName = nameDone;
            }
            else
            {
                btnGetAward.collider.enabled = false;
                btnGetAward.labTarget.text = Localization.instance.Get("got");
                spr.spriteName = nameGot;
            }
        }
    }

    // 按下获取
    public void BtnGet()
    {
        // Pays copper, gold and EXP only when they are nonzero, marks the award as got, switches
        // to the claimed look and saves.
        if (achParam.gold != 0 || achParam.copper != 0)
        {
            GM.IncomeCash(achParam.copper, achParam.gold);
        }
        if (achParam.EXP != 0)
        {
            GM.ObtainEXP(achParam.EXP);
        }
        AchievementCtrl.GotEvent(achParam.index);

        RefreshButton(1, 1);
        GM.SavePlayerData();
    }
}

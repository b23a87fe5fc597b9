/*
 * Health display for towers: InitHUD attaches a follow widget at HUDPos through the HUD controller
 * and, when isAddHUD is set, a floating-text element that ShowUnderAttackHUD writes into.
 */
using UnityEngine;

public class TowerHUD : CharacterHUD {

    /// <summary>
    /// 初始化HUD
    /// </summary>
    public override void InitHUD() {
        // The component removes itself only when both the HUD root object and the controller are
        // missing.
        if (HUDRoot.go == null && hudCtrl == null) {
            print("hud not find");
            Destroy(this);//如果HUDRoot的GameObj为空
            return;
        }
        //不为空
        if (GetComponent<LifeBody>() != null) mChar = GetComponent<LifeBody>();
        if (HUDPos != null) {
            followChar = hudCtrl.AddFollow();
            followChar.Init(HUDPos);
            followChar.gameObject.name = "hud_" + gameObject.name;
            grid = followChar.grid;
            if (isAddHUD) {
                //创建HudText
                mText = hudCtrl.AddTxtHUD(grid.gameObject).mText;
            }
        }
        else {
            Debug.LogError("hudpos is null", gameObject);
        }
        isInit = true;
    }

    /// <summary>
    ///  增加被攻击的HUD显示 变色！
    /// </summary>
    /// <param name="atk"></param>
    public override void ShowUnderAttackHUD(float atk) {
        if (mText == null)
            return;
        // The amount is negated, so damage of 8 shows as a red -8, while an amount of -5 shows as
        // a green 5.
        atk = -atk;
        if (atk < 0) {
            mText.Add(atk, Color.red, 0);//数据变色
        } else {
            mText.Add(atk, Color.green, 0);//数据变色
        }
    }

    protected override void ChangeHP() {
    }

}

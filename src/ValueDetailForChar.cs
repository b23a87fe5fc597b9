/*
 * Fills the character stat rows. Each row shows the base GM value, then the equipment bonus in
 * NGUI color markup when the passed stat is higher. Each slider is set to the base value divided
 * by the level-30 value, so sliders ignore equipment.
 */
using UnityEngine;

public class ValueDetailForChar : MonoBehaviour
{
    public UILabel txtHP;
    public UISlider slHP;
    public UILabel txtMP;
    public UISlider slMP;
    public UILabel txtATK;
    public UISlider slATK;
    public UILabel txtDEF;
    public UISlider slDEF;
    public UILabel txtForce;
    public UISlider slForce;
    public UILabel txtHit;
    public UISlider slHit;
    public UILabel txtSpeed;
    public UISlider slSpeed;

    public GameObject Refresh(StatChar stat)
    {
        var s = GM.getStatChar;
        var maxStat = GM.FindStatCharByLevel(30);
        float x;

        // Example: base HP 500, equipped HP 560 and level-30 HP 1000 give "500[99D1D3] +(60)" and
        // a slider at 0.5; a difference of zero or less shows only 500.
        x = stat.HP - s.HP;
        if (x > 0)
        {
            txtHP.text = s.HP + "[99D1D3] +(" + x + ")";
        }
        else
        {
            txtHP.text = s.HP.ToString();
        }
        slHP.sliderValue = s.HP * 1.0f / maxStat.HP;

        x = stat.MP - s.MP;
        if (x > 0)
        {
            txtMP.text = s.MP + "[99D1D3] +(" + x + ")";
        }
        else
        {
            txtMP.text = s.MP.ToString();
        }
        slMP.sliderValue = s.MP * 1.0f / maxStat.MP;

        x = stat.ATK - s.ATK;
        if (x > 0)
        {
            txtATK.text =  s.ATK + "[99D1D3] +(" + x + ")";
        }
        else
        {
            txtATK.text = s.ATK.ToString();
        }
        slATK.sliderValue = s.ATK * 1.0f / maxStat.ATK;

        x = stat.DEF - s.DEF;
        if (x > 0)
        {
            txtDEF.text = s.DEF + "[99D1D3] +(" + x + ")";
        }
        else
        {
            txtDEF.text = s.DEF.ToString();
        }
        slDEF.sliderValue = s.DEF * 1.0f / maxStat.DEF;

        x = stat.force - s.force;
        if (x > 0)
        {
            txtForce.text = s.force + "[99D1D3] +(" + x + ")";
        }
        else
        {
            txtForce.text = s.force.ToString();
        }
        slForce.sliderValue = s.force / maxStat.force;

        x = stat.hitRecover - s.hitRecover;
        if (x > 0)
        {
            txtHit.text = s.hitRecover + "[99D1D3] +(" + x + ")";
        }
        else {
            txtHit.text = s.hitRecover.ToString();
        }
        slHit.sliderValue = s.hitRecover / maxStat.hitRecover;

        x = stat.moveSpeed - s.moveSpeed;
        if (x > 0)
        {
            // Speed and its bonus are rounded to two decimals and carry the m/s unit.
            txtSpeed.text =  KMTools.RoundToDecimal(s.moveSpeed,2) + " m/s[99D1D3] +(" + KMTools.RoundToDecimal(x,2) + ")";
            
        }
        else
        {
            txtSpeed.text = KMTools.RoundToDecimal(s.moveSpeed, 2) + " m/s";
        }
        slSpeed.sliderValue = s.moveSpeed / maxStat.moveSpeed;

        // Label widths change, so every child table is marked for repositioning.
        foreach(var item in GetComponentsInChildren<UITable>())
        {
            item.repositionNow = true;
        }

        // Returned so UpgradeCtrl can destroy it on the next display.
        return gameObject;
    }
}

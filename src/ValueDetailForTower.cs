/*
 * Fills the tower stat rows with raw values and sliders scaled against the same tower at level 10,
 * then has the child tables lay out again.
 */
using UnityEngine;

public class ValueDetailForTower : MonoBehaviour {

    public UILabel txtHP;
    public UISlider slHP;
    public UILabel txtATK ;
    public UISlider slATK;
    public UILabel txtDEF;
    public UISlider slDEF;
    public UILabel txtForce;
    public UISlider slForce;
    public UILabel txtHit;
    public UISlider slHit;
    public UILabel txtNeedMP;
    public UISlider slNeedMP;

    public GameObject Refresh(StatTower s)
    {
        // Example: ATK 40 now and 100 at level 10 gives a slider of 0.4.
        var maxStat = GM.FindTowerStat(s.strKey, 10);
        txtHP.text = s.HP + "";
        slHP.sliderValue = s.HP * 1.0f / maxStat.HP;
        txtATK.text = s.ATK + "";
        slATK.sliderValue = s.ATK * 1.0f / maxStat.ATK;
        txtDEF.text = s.DEF + "";
        slDEF.sliderValue = s.DEF * 1.0f / maxStat.DEF;
        txtForce.text = s.force + "";
        slForce.sliderValue = s.force / maxStat.force;
        txtHit.text = s.hitRecover + "";
        slHit.sliderValue = s.hitRecover / maxStat.hitRecover;
        txtNeedMP.text = s.needMP + "";
        slNeedMP.sliderValue = s.needMP * 1.0f / maxStat.needMP;

        var tables = GetComponentsInChildren<UITable>();
        foreach (var item in tables)
        {
            item.repositionNow = true;
        }

        // Returned so UpgradeCtrl can destroy it on the next display.
        return gameObject;
    }
}

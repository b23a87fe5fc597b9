using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The tower choice before a battle, when more than five towers are unlocked: TowerCtrl opens it
/// and asks for one checkbox a tower; the player ticks up to five, and BtnOK makes them the tower
/// icons of the battle and closes the choice.
/// </summary>
public class GUISelectTowerCtrl : MonoBehaviour {

    public static GUISelectTowerCtrl self;

    public const int maxCount = 5;

    // Where the checkboxes are laid out.
    public UITable table;

    // A checkbox with a label child that shows the tower's name.
    public UICheckbox selectPre;

    protected List<UICheckbox> selects = new List<UICheckbox>();

    void Awake() {
        self = this;
    }

    /// <summary>
    /// The checkbox is named after the tower's key.
    /// </summary>
    public void CreateSelect(string towerStrKey) {
        UICheckbox select = KMTools.AddChild<UICheckbox>(table.gameObject, selectPre);
        select.name = towerStrKey;
        select.GetComponentInChildren<UILabel>().text = GM.FindTowerStat(towerStrKey).Name;
        selects.Add(select);
        table.repositionNow = true;
    }

    /// <summary>
    /// Takes the first five ticked towers in the order shown; with none ticked the choice stays
    /// open.
    /// </summary>
    public void BtnOK() {
        int count = 0;
        foreach (UICheckbox select in selects) {
            if (select.isChecked && count < maxCount) {
                TowerCtrl.self.AddTowerToList(select.name);
                count++;
            }
        }
        if (count == 0) {
            return;
        }
        TowerCtrl.self.CreateIconsByIDs();
        TowerCtrl.self.isSelectTower = false;
        GUICtrl.self.tweenSelectTower.Play(false);
    }
}

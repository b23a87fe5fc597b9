/*
 * A click selects the save slot and opens the dialog. BtnSet clears that slot's save, registers
 * each level name of each BigLevel in GM, and then clears the achievements.
 */
using UnityEngine;

public class BtnSetSave : MonoBehaviour {

    public BigLevel[] allLevelParent;

    public int slot;

    public GameObject dialog;
	void OnClick ()
    {
        GM.SelectPlayer(slot);

        KMTools.SetActive(dialog, true);
	}

    void BtnSet()
    {
        GM.SaveNull();

        foreach (var lls in allLevelParent)
        {
            foreach (var l in lls.smallLevel)
            {
                GM.SetLevel(l.levelName);
            }
        }

        AchievementCtrl.SaveNull();
    }
}

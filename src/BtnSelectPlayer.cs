/*
 * Selects a save slot. It then, in order, initializes achievements, loads the player data into the
 * menu, initializes the menu and shows the detail panel.
 */
using UnityEngine;

public class BtnSelectPlayer : MonoBehaviour {

    public int slot=1;
	void OnClick ()
    {
        GM.SelectPlayer(slot);

        AchievementCtrl.Init();

        MenuCtrl.self.LoadPlayerData();

        MenuCtrl.self.Init();
        //display detailpanel
        MenuCtrl.self.ToDetailPanel();
    }
}

/*
 * Drives the game through scripted clicks and checks the achievement screen: how many rows it has
 * and what each row shows, the done flags set by upgrades and map scores, the counters behind
 * them, and whether claims survive a restart. Row and Button read the achievement table's child
 * rows by index. UpgradeEquip and Restart build state that several tests share. Every test starts
 * at Play.Menu and ends with Play.NoErrors.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests {

    public class AchievementTests {

        /// <summary>
        /// Children are indexed from zero, so row 18 is the 19th BtnGet on screen.
        /// </summary>
        static Transform Row(int i) {
            return LocalAchieveCtrl.self.tblAchievement.transform.GetChild(i);
        }

        /// <summary>
        /// The tests expect one of three texts here: "Undone", "Get" or "Got".
        /// </summary>
        static string Button(int i) {
            return Row(i).Find("BtnGet").GetComponent<LabelInGroup>().labTarget.text;
        }

        // One equipment upgrade with copper: achievement 18's target.
        static void UpgradeEquip() {
            // Seeding first makes the upgrade's random roll the same on every run.
            Random.seed = 1;
            Play.Do("click BtnToProps", "click BtnEquipEvent", "click EquipSlot_Weapon",
                "send EquipUpgradeCtrl BtnToUpgradePnl", "click BtnUpgradeUseCopper", "wait 3");
        }

        // The app quits and starts again: only PlayerPrefs are kept.
        static void Restart() {
            // The field is looked up by name, so if it is renamed GetField returns null and
            // SetValue throws.
            typeof(KMChinamobileIAPListener).GetField("_instanceFound", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            // A fresh progress object means everything read afterwards must come back from
            // PlayerPrefs, not from the old instance.
            AchievementCtrl.curAch = new AchievementProgress();
            Engine.Reset();
            GM.isStart = false;
            Host.Start();
            Play.Do("click BtnSelectPlayer1");
        }

        [Fact]
        public void TheListShowsEveryAchievementWithItsAwardsAndButton() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1", "click BtnToAchievement", "wait 0.1");
            // 22 rows, the same count GameCenterShowsAndGetsEveryProgressAgain expects from the
            // refresh.
            Assert.Equal(22, LocalAchieveCtrl.self.tblAchievement.transform.childCount);
            Assert.Equal("Defeat 50000 enemies.", Row(12).Find("Desc").GetComponent<UILabel>().text);
            Transform awards = Row(12).Find("Awards");
            Assert.Equal(3, awards.childCount);
            Assert.Equal("+50", awards.GetChild(1).GetComponent<LabelInGroup>().labTarget.text);
            Assert.Equal("Undone", Button(12));
            // An undone row's button has its collider off, so it cannot be clicked.
            Assert.False(Row(12).Find("BtnGet").collider.enabled);

            // A second Init (the slot chosen again) only refreshes the buttons.
            UpgradeEquip();
            // Running Init again must not add a second set of rows: the count stays 22.
            LocalAchieveCtrl.self.Init();
            Assert.Equal(22, LocalAchieveCtrl.self.tblAchievement.transform.childCount);
            // Row 18 has a single award, unlike row 12's three.
            Assert.Equal(1, Row(18).Find("Awards").childCount);
            Assert.Equal("Get", Button(18));
            Assert.True(Row(18).Find("BtnGet").collider.enabled);
            Play.NoErrors();
        }

        [Fact]
        public void UpgradesEarnAchievementsAndTheSlotKeepsThem() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1");
            UpgradeEquip();
            // The flag is set at once by the upgrade, with no save or restart in between.
            Assert.Equal(1, AchievementCtrl.GetAchState.isDone[18]);
            Play.Do("click BtnToUpgrade", "click BtnCharIcon");
            // After these nine upgrades, achievement 14 still reads Undone after the restart; the
            // tenth upgrade below sets it.
            for (int i = 0; i < 9; i++) Play.Do("click BtnUpgradeTower");

            // The done state and the counters raised after the last save outlive a restart.
            Restart();
            // The checks are on rows 0, 14 and 18, in that order.
            Assert.Equal(new[] { "Undone", "Undone", "Get" }, new[] { Button(0), Button(14), Button(18) });
            Assert.Equal(9, AchievementCtrl.curAch.charLevel);
            Play.Do("click BtnToUpgrade", "click BtnCharIcon", "click BtnUpgradeTower");
            Assert.Equal(1, AchievementCtrl.GetAchState.isDone[14]);
            Play.NoErrors();
        }

        [Fact]
        public void ClaimingByClickAddsTheAwardOnceAndRecordsItAsGot() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1");
            UpgradeEquip();
            Restart();
            // The snapshot is taken before any claim, so the difference afterwards is the claim
            // alone.
            PlayerData before = Play.Saved();

            // Row 18 (the 19th button) is done, row 0 is not: its click changes nothing.
            Play.Do("click BtnToAchievement", "click BtnGet 1", "click BtnGet 19", "click BtnGet 19");
            Assert.Equal(new[] { "Undone", "Got" }, new[] { Button(0), Button(18) });
            PlayerData after = Play.Saved();
            Assert.Equal(new[] { before.playerCopper + 100, before.playerGold, before.playerPoint }, new[] { after.playerCopper, after.playerGold, after.playerPoint });

            // Got is kept in the save: after another restart the button still reads Got and stays
            // unclickable.
            Restart();
            Assert.Equal("Got", Button(18));
            Assert.False(Row(18).Find("BtnGet").collider.enabled);
            Play.NoErrors();
        }

        [Fact]
        public void GameCenterShowsAndGetsEveryProgressAgain() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1", "click BtnToAchievement", "click BtnShowAchievementByGameCenter");
            GameCenterManager gc = GameCenterManager.Instance;
            Assert.True(gc.achievementsShown);

            // Clearing first proves that the refresh reports all 22 entries again, not only the
            // changed ones.
            gc.achievements.Clear();
            Play.Do("click BtnRefreshGameCenterAch");
            Assert.Equal(22, gc.achievements.Count);
            // Progress is given in percent; 100/3 is about 33.333 and is checked to three
            // decimals.
            Assert.Equal(100f / 3, gc.achievements["ach3"], 3);
            Assert.Equal(0f, gc.achievements["ach0"]);
            Play.NoErrors();
        }

        [Fact]
        public void TheMapCountsLevelsAndHardLevelsOfAChapterAfreshEachTime() {
            Play.Menu();
            // Four keys: all three difficulties of 1-1 and Easy of 1-2. The asserts expect levels
            // 3 and hardLevels 1, which is the single Hard key.
            foreach (string d in new[] { "Easy", "Normal", "Hard" }) PlayerPrefs.SetInt("wpInitLevel_1_1" + d, 1);
            PlayerPrefs.SetInt("wpInitLevel_1_2Easy", 1);
            Play.Do("click BtnSelectPlayer1");
            Assert.Equal(3, AchievementCtrl.curAch.levels);
            Assert.Equal(1, AchievementCtrl.GetAchState.isDone[3]);
            Assert.Equal(0, AchievementCtrl.GetAchState.isDone[7]);
            Assert.Equal(1, AchievementCtrl.GetAchState.isDone[19]);

            // Each menu start counts the hard levels again, never on top of the last count.
            for (int i = 0; i < 3; i++) {
                // If each start added to the last count, hardLevels would be 4 after these three
                // reloads instead of 1.
                Engine.LoadScene("Menu");
                Play.Do("wait 0.1");
            }
            Assert.Equal(1, AchievementCtrl.curAch.hardLevels);
            // One hard level leaves achievement 20 undone.
            Assert.Equal(0, AchievementCtrl.GetAchState.isDone[20]);
            Play.NoErrors();
        }
    }
}

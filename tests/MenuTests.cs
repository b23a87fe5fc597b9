/*
 * Tests of the menu scene: the first start's language and slot choice, per-slot saves and level
 * scores in PlayerPrefs, resetting a slot, pause and resume saving with a backup copy, the map's
 * locks and stars, choosing a difficulty, and switching panels. Restart here only clears
 * GM.isStart and starts the Host again, so PlayerPrefs carry over as after a relaunch. Score
 * writes scores straight into prefs, and Map reads each level button back as a string.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

namespace Game.Tests {

    public class MenuTests {

        // Slot 1's backup PlayerPrefs key (a private constant in GM.cs).
        const string Slot1 = Play.Slot1, Slot1Bak = "pwhjtlwvd", Password = Play.Password;

        // The app started again: the menu from its first start, the save kept.
        static void Restart() {
            GM.isStart = false;
            Host.Start();
        }

        static int Crossbow() {
            // A fresh slot reads 1, and each GM.UpgradeTower call raises it by one.
            return GM.FindTLevelByStrKey("T0101_CrossBow");
        }

        // Slot 1's scores (prefix "wp") of 100 for a level "X_Y" at the given difficulties.
        static void Score(string level, params string[] difficulties) {
            // For example, Score("1_1", "Easy") writes "wpInitLevel_1_1Easy".
            foreach (string d in difficulties) PlayerPrefs.SetInt("wpInitLevel_" + level + d, 100);
        }

        static bool Open(string name) {
            return Play.Find<Collider>(name).enabled;
        }

        // Each level: "locked", "-" (open, no stars) or its stars sprite.
        static string Map(params string[] levels) {
            string s = "";
            foreach (string l in levels) {
                BtnLevelSelect b = Play.Find<BtnLevelSelect>("InitLevel_" + l);
                UISprite stars = b.starsSpr;
                // A disabled collider reads as "locked" whatever the stars sprite shows.
                s += " " + (!b.collider.enabled ? "locked" : stars.enabled ? stars.spriteName : "-");
            }
            return s.Trim();
        }

        [Fact]
        public void FirstStartTakesTheSystemLanguageALaterStartGoesToTheMap() {
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
            Play.Menu();
            // The culture is put back right after the menu starts, so later code keeps the
            // previous culture.
            CultureInfo.CurrentCulture = culture;
            Play.Do("click BtnSetSave1");
            Assert.Equal("Japanese", Localization.instance.currentLanguage);
            // No Japanese file here: the key, not English.txt's "Cancel".
            Assert.Equal("cancel", Play.Find<UILabel>("LblCancel").text);
            // Choosing a save slot does not yet set isInit.
            Assert.False(MenuCtrl.self.isInit);

            Play.Do("click BtnSelectPlayer1");
            // Once a slot is chosen, loading Menu again opens the map directly instead of slot
            // selection.
            GM.GoToScene("Menu");
            Engine.Run(1.5f);
            Assert.True(MenuCtrl.self.isInit);
            Assert.NotNull(Engine.Find("PnlMap"));
            Assert.Null(Engine.Find("PnlSelectPlayer"));
            Play.NoErrors();
        }

        [Fact]
        public void EachSlotKeepsItsOwnSaveAndScores() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1");
            Assert.NotNull(Engine.Find("PnlMap"));
            GM.UpgradeTower("T0101_CrossBow");
            GM.SavePlayerData();
            Score("1_1", "Easy");

            Restart();
            Play.Do("click BtnSelectPlayer2");
            Assert.Equal(1, Crossbow());
            // Slot 2 sees neither slot 1's upgrade nor its 1-1 score, so 1-2 stays locked.
            Assert.False(Open("InitLevel_1_2"));

            Restart();
            Play.Do("click BtnSelectPlayer1");
            Assert.Equal(2, Crossbow());
            Assert.True(Open("InitLevel_1_2"));
            Play.NoErrors();
        }

        [Fact]
        public void ResettingASlotClearsItsSaveScoresAndAchievements() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer2");
            GM.UpgradeTower("T0101_CrossBow");
            AchievementCtrl.curAch.kills = 50;
            GM.SavePlayerData();
            // The slot 2 score for 6-5 Hard must read 0 after the reset.
            PlayerPrefs.SetInt("zrInitLevel_6_5Hard", 100);

            Restart();
            Play.Do("click BtnSetSave2");
            Assert.NotNull(Engine.Find("DlgResetSave"));
            // Sending BtnSet confirms the reset in the dialog.
            Play.Do("send BtnSetSave2 BtnSet", "click BtnSelectPlayer2");
            Assert.Equal(1, Crossbow());
            Assert.Equal(0, GM.GetLevelScore("InitLevel_6_5", "Hard"));
            Assert.Equal(0, AchievementCtrl.curAch.kills);
            Play.NoErrors();
        }

        [Fact]
        public void PauseSavesResumeLoadsAndABrokenSaveIsReadFromItsBackup() {
            Play.Menu();
            // Unity tells of a resume at the start too, before any pause.
            Play.Do("click BtnSelectPlayer1", "resume");
            GM.UpgradeTower("T0101_CrossBow");
            // Pause saves crossbow level 2. The upgrade made after it is not saved, and resume
            // reloads the save, so the level reads 2 again.
            Play.Do("pause");
            Assert.Equal(2, Crossbow());
            GM.UpgradeTower("T0101_CrossBow");
            Play.Do("resume");
            Assert.Equal(2, Crossbow());

            PlayerPrefs.SetString(Slot1, "not a save");
            // The main copy is broken, so the load reads the backup, which still holds level 2.
            GM.LoadPlayerData();
            Assert.Equal(2, Crossbow());

            // Neither copy decrypts: a fresh save.
            PlayerPrefs.SetString(Slot1, "not a save");
            // The backup is re-encrypted with a different key, so neither copy decrypts with
            // Password and the load falls back to level 1.
            PlayerPrefs.SetString(Slot1Bak, KMTools.Encrypt(KMTools.Decrypt(PlayerPrefs.GetString(Slot1Bak, ""), Password), "another key"));
            GM.LoadPlayerData();
            Assert.Equal(1, Crossbow());
            Play.NoErrors();
        }

        [Fact]
        public void MapUnlocksLevelsInOrderWithStarsAndAChapterAfterTheOneBefore() {
            Play.Menu();
            Score("1_1", "Easy", "Normal", "Hard");
            Score("1_2", "Easy", "Normal");
            Score("1_3", "Easy", "Hard");
            Play.Do("click BtnSelectPlayer1");
            // 1-4 is open with no stars, while 1-5 and chapter 2 stay locked.
            Assert.Equal("map_star_3 map_star_2 map_star_1 - locked locked", Map("1_1", "1_2", "1_3", "1_4", "1_5", "2_1"));

            Score("1_4", "Easy");
            Score("1_5", "Easy");
            // Init reads the new scores again without a restart.
            MenuCtrl.self.Init();
            // Scoring 1-5 opens 2-1, and 3-1 stays locked.
            Assert.Equal("map_star_1 - locked locked", Map("1_5", "2_1", "2_2", "3_1"));
            Play.NoErrors();
        }

        [Fact]
        public void ALevelIsChosenAtAnOpenDifficultyAndStarted() {
            Play.Menu();
            Score("1_1", "Easy");
            Play.Do("click BtnSelectPlayer1", "click BtnStart");
            // BtnStart with no level chosen stays in the Menu scene.
            Assert.Equal("Menu", Application.loadedLevelName);

            Play.Do("click InitLevel_1_1");
            Assert.Equal("1-1", Play.Find<UILabel>("LblLevel").text);
            // An Easy score opens Normal but not Hard.
            Assert.True(Open("BtnNormal"));
            Assert.False(Open("BtnHard"));
            Play.Do("click BtnNormal", "click BtnStart");
            // The Loading scene comes first; after 1.5 seconds the level's own scene is loaded.
            Assert.Equal("Loading", Application.loadedLevelName);
            Play.Do("wait 1.5");
            Assert.Equal(LevelScene.SceneOf("InitLevel_1_1"), Application.loadedLevelName);
            Assert.Equal("InitLevel_1_1", GM.currentLevelName);
            Assert.Equal(Difficulty.Normal, GM.difficulty);
            Play.NoErrors();
        }

        [Fact]
        public void PanelButtonsSwitchPanelsAndTheCounterLabelsFollowTheTotals() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1", "click BtnToUpgrade");
            Assert.NotNull(Engine.Find("PnlUpgrade"));
            Assert.Null(Engine.Find("PnlMap"));
            // Gold jumps to its total, copper and EXP count up to theirs over a second.
            Assert.Equal(GM.goldCount + "", Play.Find<UILabel>("LabGold").text);
            // Copper is still counting up right after the switch, and it matches the total only
            // after the 1.1-second wait.
            Assert.NotEqual(GM.copperCount + "", Play.Find<UILabel>("LabCopper").text);
            Play.Do("wait 1.1", "click BtnToMap");
            Assert.Equal(GM.copperCount + "", Play.Find<UILabel>("LabCopper").text);
            Assert.Equal(GM.pointCount + "", Play.Find<UILabel>("LabEXP").text);
            Assert.Null(Engine.Find("PnlUpgrade"));
            Assert.NotNull(Engine.Find("PnlMap"));
            Play.NoErrors();
        }
    }
}

/*
 * Exercises the upgrade and props screens for player slot 1: hero and tower stat rows, locks,
 * level caps and the saved PlayerData after each upgrade. Expected values come from the same GM
 * stat tables the screens read, so the tests do not fix any table's contents. Text reads a UILabel
 * by name, and Locked reports whether a tower entry's lock sprite is enabled.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests {

    public class UpgradeTests {

        static string Text(string name) {
            return Play.Find<UILabel>(name).text;
        }

        static bool Locked(string tower) {
            return Engine.Find("UITower_" + tower).transform.Find("lock").GetComponent<UISprite>().enabled;
        }

        [Fact]
        public void HeroIsShownAndRaisedToLevel30() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1", "click BtnToUpgrade");
            StatChar s = GM.FindStatCharByLevel(1);
            int weaponATK = GM.GetEquipped(EquipType.Weapon).ATK;
            Assert.Equal(s.Name, Text("CharName"));
            Assert.EndsWith(" 1", Text("Level"));
            // The ATK row shows the base stat, then the weapon bonus after a colour tag.
            Assert.Equal(s.ATK + "[99D1D3] +(" + weaponATK + ")", Engine.Find("RowATK").transform.Find("Value").GetComponent<UILabel>().text);
            Assert.Contains(s.needEXP.ToString(), Text("NextLevelEXP"));
            Transform model = Engine.Find("HeroModel(Clone)").transform;
            Play.Do("drag ModelPos -100 0");
            // Dragging the model area turns the hero away from 180 degrees, compared to one
            // decimal place.
            Assert.NotEqual(180f, model.localEulerAngles.y, 1);

            // spent sums needEXP for levels 1 to 29, the cost of going from 1 to 30. The thirtieth
            // press happens at the cap and must cost nothing.
            int spent = 0;
            for (int lv = 1; lv <= 30; lv++) {
                if (lv < 30) spent += GM.FindStatCharByLevel(lv).needEXP;
                Play.Do("send UpgradeCtrl BtnUpgrade");
            }
            Assert.EndsWith(" 30", Text("Level"));
            Assert.Equal(Localization.instance.Get("maxLevel"), Text("LabUpgrade"));
            Assert.Equal(string.Empty, Text("NextLevelEXP"));
            Assert.Equal(30, Play.Saved().charLevel);
            // Points end at exactly minus the spent total, so the balance may go negative and the
            // capped press spent nothing.
            Assert.Equal(-spent, Play.Saved().playerPoint);
            // The achievement tracker is expected at 29, one below the hero's level, with entries
            // 14 and 15 marked done.
            Assert.Equal(29, AchievementCtrl.curAch.charLevel);
            Assert.Equal(1, AchievementCtrl.GetAchState.isDone[14]);
            Assert.Equal(1, AchievementCtrl.GetAchState.isDone[15]);
            Play.NoErrors();
        }

        [Fact]
        public void UnlockedTowerIsShownAndRaisedToLevel10() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1", "click BtnToUpgrade", "click UITower_T0102_Bola");
            // Clicking the Bola entry leaves the hero's name on the sheet.
            Assert.Equal(GM.getStatChar.Name, Text("CharName"));

            Play.Do("click UITower_T0101_CrossBow");
            StatTower s = GM.FindTowerStat("T0101_CrossBow", 1), max = GM.FindTowerStat("T0101_CrossBow", 10);
            Assert.Equal(s.Name, Text("CharName"));
            // The ATK bar fills to the level-1 value divided by the level-10 value.
            Assert.Equal((float)s.ATK / max.ATK, Engine.Find("RowATK").transform.Find("Bar").GetComponent<UISlider>().sliderValue);
            Assert.NotNull(Engine.Find("Model_T0101_CrossBow(Clone)"));

            // From level 1, nine presses reach the cap of 10; the tenth must leave the tower
            // there.
            for (int i = 0; i < 10; i++) Play.Do("click BtnUpgradeTower");
            Assert.EndsWith(" 10", Text("Level"));
            Assert.Equal(Localization.instance.Get("maxLevel"), Text("LabUpgrade"));
            // towerLevel[0] holds the crossbow's level.
            Assert.Equal(10, Play.Saved().towerLevel[0]);
            Play.NoErrors();
        }

        [Fact]
        public void LocksFollowTheSavesUnlockedTowers() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1", "click BtnToUpgrade");
            Assert.False(Locked("T0101_CrossBow"));
            Assert.True(Locked("T0103_Ice"));

            GM.UnlockTower(StrKeyForTower.T0103_Ice);
            // GM.UnlockTower changes the data; UnlockSkillCtrl.UnlockTower then refreshes the lock
            // sprites on screen.
            UnlockSkillCtrl.self.UnlockTower();
            Assert.False(Locked("T0103_Ice"));
            Play.Do("click UITower_T0103_Ice");
            Assert.Equal(GM.FindTowerStat("T0103_Ice").Name, Text("CharName"));

            // Slot 2 has only the crossbow.
            GM.SelectPlayer(2);
            // Loading slot 2's save and refreshing locks Ice again, both its sprite and
            // UITower.isUnlock.
            GM.LoadPlayerData();
            UnlockSkillCtrl.self.UnlockTower();
            Assert.True(Locked("T0103_Ice"));
            Assert.False(Play.Find<UITower>("UITower_T0103_Ice").isUnlock);
            Play.NoErrors();
        }

        [Fact]
        public void HeroSheetShowsWornEquipmentAndRaisesTheHero() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1", "click BtnToProps", "wait 0.5");
            StatChar s = GM.getStatChar;
            StatEquip w = GM.GetEquipped(EquipType.Weapon);
            // Sheet values are the base stat plus the worn weapon's; MP recovery is shown per
            // second, rounded to one decimal.
            Assert.Equal((s.ATK + w.ATK).ToString(), Text("LabATK"));
            Assert.Equal((s.force + w.force).ToString(), Text("LabForce"));
            Assert.Equal(KMTools.RoundToDecimal(s.MPRecover / s.MPCycleTime, 1) + "/s", Text("LabMPRecover"));
            Assert.NotNull(Engine.Find("WeaponPos").transform.Find("equip_weapon_01(Clone)"));

            // Raising the hero from the sheet shows the level-2 HP and saves level 2.
            Play.Do("click BtnUpgradeChar");
            Assert.Equal(GM.FindStatCharByLevel(2).HP.ToString(), Text("LabHP"));
            Assert.Equal(2, Play.Saved().charLevel);

            // With the weapon taken off, ATK shows the bare base stat.
            Play.Do("click EquipSlot_Weapon", "click BtnGetOffEquip", "click BtnCharInfo");
            Assert.Equal(GM.getStatChar.ATK.ToString(), Text("LabATK"));
            Play.NoErrors();
        }
    }
}

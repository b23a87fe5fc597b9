using UnityEngine;
using Xunit;

namespace Game.Tests {

    public class SaveTests {

        // Slot 2's PlayerPrefs key (a private constant in GM.cs).
        const string Slot2Key = "woepuxyigdpvuyh";

        [Fact]
        public void NewSaveIsWrittenToTheSlotAndReadBack() {
            PlayerPrefs.DeleteAll();
            GM.LoadJsonData();
            GM.SelectPlayer(2);

            GM.LoadPlayerData();

            PlayerData saved = Play.Saved(Slot2Key);
            Assert.Equal("T0101_CrossBow", saved.existingTower[0]);
            Assert.Equal(1, saved.towerLevel[0]);
            Assert.Equal(100, saved.playerCopper);
            Assert.Equal(50, saved.playerGold);
            Assert.Equal("equip_weapon_01", saved.equippedWeapon);

            // A change saved now must be what the next load reads, not a fresh save.
            GM.UpgradeTower("T0101_CrossBow");
            GM.SavePlayerData();
            GM.LoadPlayerData();

            Assert.Equal(2, GM.FindTLevelByStrKey("T0101_CrossBow"));
            Assert.Equal(2, Play.Saved(Slot2Key).towerLevel[0]);
            Assert.Equal("equip_weapon_01", GM.getStrKeyWeapon);
        }
    }
}

/*
 * Tests of the props screen: bag, shop and worn-equipment slots, and buying, selling, wearing and
 * upgrading items. Each result is checked both in the on-screen slot components and in the
 * PlayerData returned by Play.Saved. In returns whatever Props a named PropsSlot holds. Buy runs
 * the three-click confirm flow. FillBag puts an HP potion in every free bag slot so that the
 * full-bag paths can be reached.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests {

    public class ItemTests {

        static Props In(string slot) {
            // Returns null for an empty slot, and the tests assert on that directly.
            return Play.Find<PropsSlot>(slot).props;
        }

        // "Name" or "Name/Child".
        static string Text(string path) {
            // For "InfoATK(Clone)/Previous", this finds InfoATK(Clone) and then its child
            // Previous; a path without a slash reads the label on the named object itself.
            string[] p = path.Split('/');
            Transform t = Engine.Find(p[0]).transform;
            return (p.Length > 1 ? t.Find(p[1]) : t).GetComponent<UILabel>().text;
        }

        static void Props() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1", "click BtnToProps");
        }

        static void Buy(int shopSlot) {
            Play.Do("click ShopSlot" + shopSlot, "click BtnBuy", "click BtnBuyYes");
        }

        static void FillBag() {
            // The free index is looked up again after each add, and the loop ends when the lookup
            // returns a value below 0.
            for (int i = GM.FindEmptyBagIndexOfBag(); i >= 0; i = GM.FindEmptyBagIndexOfBag()) GM.AddPropInSlot("goods_potion_hp", 1, i);
        }

        [Fact]
        public void BagShopAndWornItemsComeFromTheSave() {
            Props();
            GM.AddPropInSlot("equip_ring_01", 3, 2);
            GM.AddPropInSlot("goods_potion_mp", 4, 5);
            GM.SetEquipped(EquipType.Boot, GM.FindEquipStat("equip_boot_01", 2));
            GM.SavePlayerData();
            // The game started again.
            GM.isStart = false;
            Engine.LoadScene("Menu");
            // Selects shop slot 3, then switches the panel to the equip view.
            Play.Do("click BtnSelectPlayer1", "click BtnToProps", "click ShopSlot3", "click BtnEquipEvent");

            // Levels and quantities come back as saved: ring level 3 in slot 2, four MP potions in
            // slot 5, and boots at level 2.
            Assert.Equal(3, ((Equip)In("BagSlot2")).eStat.level);
            Assert.Equal(4, ((Goods)In("BagSlot5")).gStat.quantity);
            Assert.Null(In("BagSlot0"));
            Assert.Equal(2, ((Equip)In("EquipSlot_Boot")).eStat.level);
            Assert.Equal("equip_weapon_01", In("EquipSlot_Weapon").stat.strKey);
            Assert.Equal(EquipType.Necklace, ((Equip)In("ShopSlot3")).eType);
            Assert.Equal("goods_potion_mp", In("ShopSlot7").stat.strKey);
            // The selected shop slot stays current after the view changes.
            Assert.Same(Play.Find<PropsSlot>("ShopSlot3"), PropsCtrl.self.currentSlot);
            Assert.Equal(PropsCtrl.StoreOrEquip.equip, PropsCtrl.self.storeOrEquip);
            Play.Do("click BtnStoreEvent");
            Assert.Equal(PropsCtrl.StoreOrEquip.store, PropsCtrl.self.storeOrEquip);
            Play.NoErrors();
        }

        [Fact]
        public void BuyingPaysAndPutsTheItemInTheFirstEmptyBagSlot() {
            Props();
            Play.Do("click ShopSlot1", "click BtnBuy");
            Assert.NotNull(Engine.Find("PnlBuyConfirm"));
            Play.Do("click BtnBuyYes");
            Assert.Null(Engine.Find("PnlBuyConfirm"));
            // Equipment plays drop_equip; the goods bought below play drop_goods.
            Assert.Equal("drop_equip", SoundCtrl.self.audio.clip.name);
            // The goods are further down the store list.
            Play.Do("drag ShopSlot5 100 50");
            // Shop slot 6 holds the HP potion that ends up in bag slot 1.
            Buy(6);

            Assert.Equal("equip_cloth_01", In("BagSlot0").stat.strKey);
            Assert.Equal(1, ((Goods)In("BagSlot1")).gStat.quantity);
            Assert.Equal("drop_goods", SoundCtrl.self.audio.clip.name);
            PlayerData s = Play.Saved();
            // The C# range 0..2 takes entries 0 and 1.
            Assert.Equal(new[] { "equip_cloth_01", "goods_potion_hp" }, s.bagProps[0..2]);
            Assert.Equal(new[] { 1, 1 }, s.PropLevelOrCount[0..2]);
            // A start of 100, minus 100 for the cloth and 50 for the potion.
            Assert.Equal(100 - 100 - 50, s.playerCopper);

            // The bag fills while the confirm is open.
            Play.Do("click ShopSlot7", "click BtnBuy");
            FillBag();
            Play.Do("click BtnBuyYes");
            // Confirming with a full bag shows PnlBagFull, adds nothing and leaves copper at −50.
            Assert.NotNull(Engine.Find("PnlBagFull"));
            Assert.Null(In("BagSlot2"));
            Assert.Equal(-50, Play.Saved().playerCopper);
            Play.NoErrors();
        }

        [Fact]
        public void SellingRemovesTheBagItemAndRefundsHalfItsPrice() {
            Props();
            Buy(1);
            Play.Do("click BagSlot0", "click BtnSellProps");

            Assert.Null(In("BagSlot0"));
            // Buying does not empty the shop slot.
            Assert.NotNull(In("ShopSlot0"));
            Assert.True(string.IsNullOrEmpty(Play.Saved().bagProps[0]));
            // The 100-copper cloth sells back for 50.
            Assert.Equal(100 - 100 + 50, Play.Saved().playerCopper);

            // Only bag items are sold.
            Play.Do("click EquipSlot_Weapon", "click BtnSellProps");
            Assert.NotNull(In("EquipSlot_Weapon"));
            // Copper is unchanged, so the worn weapon was not sold.
            Assert.Equal(50, Play.Saved().playerCopper);
            Play.NoErrors();
        }

        [Fact]
        public void WearingSwapsWithTheBagAndTheHeroStatsFollow() {
            Props();
            Buy(1);
            Buy(0);
            // Kept so that the tests can check afterwards which object sits in each slot.
            Props starter = In("EquipSlot_Weapon"), bought = In("BagSlot1");
            // The cloth goes into an empty worn slot, so bag slot 0 is left empty. The weapon
            // swaps, so the starter moves into bag slot 1.
            Play.Do("click BagSlot0", "click BtnPutOnEquip", "click BagSlot1", "click BtnPutOnEquip", "wait 0.5");

            Assert.Equal("equip_cloth_01", In("EquipSlot_Cloth").stat.strKey);
            Assert.Null(In("BagSlot0"));
            Assert.Same(bought, In("EquipSlot_Weapon"));
            Assert.Same(starter, In("BagSlot1"));
            PlayerData s = Play.Saved();
            Assert.Equal("equip_cloth_01", s.equippedArmor);
            Assert.True(string.IsNullOrEmpty(s.bagProps[0]));
            Assert.Equal("equip_weapon_01", s.bagProps[1]);
            // 220 with the cloth worn and 200 without it, so the cloth adds 20 HP.
            Assert.Equal("220", Text("LabHP"));

            Play.Do("click EquipSlot_Cloth", "click BtnGetOffEquip", "wait 0.5");
            Assert.Null(In("EquipSlot_Cloth"));
            Assert.Equal("equip_cloth_01", In("BagSlot0").stat.strKey);
            Assert.Equal("", Play.Saved().equippedArmor);
            Assert.Equal("equip_cloth_01", Play.Saved().bagProps[0]);
            Assert.Equal("200", Text("LabHP"));

            // With a full bag nothing is taken off.
            FillBag();
            Play.Do("click EquipSlot_Weapon", "click BtnGetOffEquip");
            Assert.Same(bought, In("EquipSlot_Weapon"));
            // The bought weapon has the starter's key, equip_weapon_01, so GM still reports that
            // key while it is worn.
            Assert.Equal("equip_weapon_01", GM.GetEquipped(EquipType.Weapon).strKey);
            Play.NoErrors();
        }

        [Fact]
        public void UpgradingABagItemAndAWornOne() {
            Props();
            Buy(0);
            Play.Do("click BagSlot0", "send EquipUpgradeCtrl BtnToUpgradePnl");
            Assert.Equal("10", Text("InfoATK(Clone)/Previous"));
            Assert.Equal("15", Text("InfoATK(Clone)/After"));
            // At level 1 the preview shows ATK going from 10 to 15 at a 100% rate.
            Assert.Equal("100%", Text("LabRate"));
            Play.Do("click BtnUpgradeUseGlod", "wait 3");
            Assert.NotNull(Engine.Find("PnlUpgradeSucceed"));
            Assert.Equal(2, In("BagSlot0").stat.level);
            Assert.Equal(2, Play.Saved().PropLevelOrCount[0]);
            // The gold upgrade costs 5 of the 50 gold.
            Assert.Equal(50 - 5, Play.Saved().playerGold);

            // Worn at level 2 (95%): seed 10 rolls 95 and fails, seed 0 rolls 72 and succeeds.
            Play.Do("click BtnPutOnEquip", "click EquipSlot_Weapon", "send EquipUpgradeCtrl BtnToUpgradePnl");
            // The seeds fix the two rolls described above, one failed try and one that succeeds.
            Random.seed = 10;
            Play.Do("click BtnUpgradeUseCopper", "wait 3");
            Assert.NotNull(Engine.Find("PnlUpgradeFail"));
            Assert.Equal(2, In("EquipSlot_Weapon").stat.level);
            Play.Do("send EquipUpgradeCtrl BtnToUpgradePnl");
            Random.seed = 0;
            Play.Do("click BtnUpgradeUseCopper", "wait 3");
            Assert.Equal(3, In("EquipSlot_Weapon").stat.level);
            Assert.Equal(3, Play.Saved().equippedWeaponLevel);
            // Both tries paid.
            Assert.Equal(0 - 200 - 200, Play.Saved().playerCopper);
            Assert.Equal("40", Text("LabATK"));

            // A level-10 ring in the last slot: opening the upgrade panel shows PnlUpgradeFull,
            // and PnlEquipUpgrade never opens.
            GM.AddPropInSlot("equip_ring_01", 10, 19);
            Engine.LoadScene("Menu");
            Play.Do("wait 0.1", "click BtnToProps", "click BagSlot19", "send EquipUpgradeCtrl BtnToUpgradePnl");
            Assert.NotNull(Engine.Find("PnlUpgradeFull"));
            Assert.Null(Engine.Find("PnlEquipUpgrade"));
            Play.NoErrors();
        }
    }
}

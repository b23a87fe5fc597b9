/*
 * Checks menu UI helper components by their visible effects: which objects exist, which colliders
 * are enabled, and where widgets sit and how big they are. Panel opens the menu, selects slot 1,
 * clicks a navigation button and waits 0.1 s before the checks. Shown reads an object's presence,
 * and Open reads whether its collider is enabled.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests {

    public class UIComponentTests {

        static void Panel(string button) {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1", "click " + button, "wait 0.1");
        }

        static bool Shown(string name) {
            return Engine.Find(name) != null;
        }

        static bool Open(string name) {
            return Play.Find<Collider>(name).enabled;
        }

        [Fact]
        public void SetActiveKeepsTheBarHiddenOverTheSlots() {
            Play.Menu();
            // While the slot screen is up, forcing the common panel active is undone within one
            // step; selecting a player then shows it.
            MenuCtrl.self.commonPanel.SetActive(true);
            Engine.Step();
            Assert.False(MenuCtrl.self.commonPanel.activeSelf);
            Play.Do("click BtnSelectPlayer1", "wait 0.1");
            Assert.True(Shown("PnlCommon"));
            Play.NoErrors();
        }

        [Fact]
        public void AutoActiveShowsTheMapDecorWithTheMap() {
            Panel("BtnToMap");
            Assert.True(Shown("LblChapter"));
            // LblChapter disappears with the map on switching to the upgrade screen, and comes
            // back with it.
            Play.Do("click BtnToUpgrade");
            Assert.False(Shown("LblChapter"));
            Play.Do("click BtnToMap");
            Assert.True(Shown("LblChapter"));
            Play.NoErrors();
        }

        [Fact]
        public void FollowActiveHidesTheItemButtonsUnderTheUpgradeDialog() {
            Panel("BtnToProps");
            Assert.True(Shown("ItemButtons"));
            // Opening the equipment upgrade dialog hides ItemButtons; closing the dialog brings
            // them back.
            Play.Do("click EquipSlot_Weapon", "send EquipUpgradeCtrl BtnToUpgradePnl");
            Assert.False(Shown("ItemButtons"));
            Play.Do("click BtnClose");
            Assert.True(Shown("ItemButtons"));
            Play.NoErrors();
        }

        [Fact]
        public void FollowsActiveShowsTheMaskUnderAPopup() {
            Panel("BtnToProps");
            // The buy popup brings PopupMask with it, and closing the popup removes the mask.
            Play.Do("click ShopSlot0", "click BtnBuy", "wait 0.1");
            Assert.True(Shown("PopupMask"));
            Play.Do("click BtnClose", "wait 0.1");
            Assert.False(Shown("PopupMask"));
            Play.NoErrors();
        }

        [Fact]
        public void DisableColliderOutPanelBlocksShopSlotsOutsideTheClip() {
            Panel("BtnToProps");
            // Only slots inside the panel's clip take clicks: slot 5 is the last visible one and
            // slot 6 the first hidden one.
            Assert.True(Open("ShopSlot5"));
            Assert.False(Open("ShopSlot6"));
            // Scrolled up by two slots.
            Play.Do("drag ShopSlot5 100 50");
            // After the scroll, the clickable range is slots 2 through 7.
            Assert.False(Open("ShopSlot1"));
            Assert.True(Open("ShopSlot2"));
            Assert.True(Open("ShopSlot7"));
            Play.NoErrors();
        }

        [Fact]
        public void UITablePosCtrlPutsTheAwardsWhereTheirFirstIs() {
            Panel("BtnToAchievement");
            Transform awards = Engine.Find("Awards").transform;
            Vector3 first = awards.GetChild(0).localPosition;
            // Awards is placed at its first child's position mirrored in x, and the x value 100 is
            // ruled out.
            Assert.Equal(new Vector3(-first.x, first.y, first.z), awards.localPosition);
            Assert.NotEqual(100f, awards.localPosition.x);
            Play.NoErrors();
        }

        [Fact]
        public void UIScaleToWidgetFitsTheMessageBoxToItsText() {
            Play.Menu();
            Play.Do("send MenuCtrl ShowRemoveADWin", "wait 0.1");
            // "Remove the ads?": 15 characters of half the font size 20, plus the padding.
            Vector3 s = Engine.Find("MessageBox").transform.Find("Bg").localScale;
            // In x that is 15 × 10 = 150, plus 20 of padding, giving 170.
            Assert.Equal(new Vector3(170, 30, 1), s);
            Play.NoErrors();
        }

        [Fact]
        public void DragTextListScrollsTheAboutText() {
            Play.Menu();
            // The first drag leaves the text at its start; two further drags scroll it to its last
            // line.
            Play.Do("drag AboutText -200 -400");
            Assert.StartsWith("About\n", Play.Find<UILabel>("Text").text);
            Play.Do("drag AboutText -200 0", "drag AboutText -200 0");
            Assert.EndsWith("\nThanks for playing!", Play.Find<UILabel>("Text").text);
            Play.NoErrors();
        }

        [Fact]
        public void SoundListenerPlaysTheHeroVoice() {
            Panel("BtnToUpgrade");
            // The SoundEvent message on the hero model starts the model's AudioSource.
            Play.Do("send HeroModel SoundEvent");
            Assert.True(Play.Find<AudioSource>("HeroModel(Clone)").isPlaying);
            Play.NoErrors();
        }
    }
}

/*
 * Drives the menu's shop and reward screens through Play.Do commands and checks the saved
 * PlayerData after each step. Each test opens the menu and selects player slot 1. It then clicks
 * buttons or sends messages to MenuCtrl, WallCtrl and KMUITools, and compares Play.Saved() with a
 * snapshot taken beforehand. ForgetWallType clears a cached static in WallCtrl, so a test that
 * sets the wall provider, or needs the default one, gets a fresh read on the next menu load.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests {

    public class PurchaseTests {

        /// <summary>
        /// Counts an object as shown when Engine.Find locates it by name.
        /// </summary>
        static bool Shown(string name) {
            return Engine.Find(name) != null;
        }

        // WallCtrl caches the provider it read from PlayerPrefs; a new game reads it again.
        static void ForgetWallType() {
            // The field is static, so the target is null; if the name stops matching, GetField
            // returns null and SetValue throws.
            typeof(WallCtrl).GetField("currentWallType", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        }

        [Fact]
        public void UnpaidPurchaseFailsAndOnlyACompletedOneCredits() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1", "send MenuCtrl ShowIAPMainPanel");
            Assert.True(Shown("PnlIAPChinaMM"));
            PlayerData before = Play.Saved();

            // With no completed payment, clicking a product shows only the failure dialog and
            // leaves gold unchanged.
            Play.Do("click IAP_LotsOfGems");
            Assert.True(Shown("DlgIAPFail"));
            Assert.False(Shown("DlgIAPSucceed"));
            Assert.Equal(before.playerGold, Play.Saved().playerGold);

            // Completion events are raised directly on the agent. The two receipts together are
            // expected to add 200 gold and 5000 points, and the success dialog replaces the
            // failure one.
            ChinamobileIAPAgent.RaisePurchaseCompleted(new ChinamobileIAPReceipt { sku = "30000819349603" });
            ChinamobileIAPAgent.RaisePurchaseCompleted(new ChinamobileIAPReceipt { sku = "30000819349604" });
            Assert.True(Shown("DlgIAPSucceed"));
            Assert.False(Shown("DlgIAPFail"));
            Assert.Equal(before.playerGold + 200, Play.Saved().playerGold);
            Assert.Equal(before.playerPoint + 5000, Play.Saved().playerPoint);

            // Cancelling afterwards closes the IAP dialog panel.
            Play.Do("send MenuCtrl PurchaseCancled");
            Assert.False(Shown("PnlIAPDialog"));
            Play.NoErrors();
        }

        [Fact]
        public void GoldIsConvertedToCopperOnlyOnOK() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1");
            PlayerData before = Play.Saved();

            // Cancel on the conversion prompt closes the message box without touching coppers.
            Play.Do("send MenuCtrl ShowConvertGoldsToSomeCoppersWin", "send KMUITools BtnCancel");
            Assert.False(Shown("MessageBox"));
            Assert.Equal(before.playerCopper, Play.Saved().playerCopper);

            Play.Do("send MenuCtrl ShowConvertGoldsToFewCoppersWin");
            Assert.Equal("Exchange some gold for coppers?", Play.Find<UILabel>("LabMessage").text);
            // OK on the few-coppers prompt trades 10 gold for 2000 coppers, as the two balances
            // show.
            Play.Do("send KMUITools BtnOK");
            Assert.False(Shown("MessageBox"));
            Assert.Equal(before.playerCopper + 2000, Play.Saved().playerCopper);
            Assert.Equal(before.playerGold - 10, Play.Saved().playerGold);
            Play.NoErrors();
        }

        [Fact]
        public void AdsAreRemovedForGoldOnce() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1");
            int gold = Play.Saved().playerGold;

            // The first purchase sets the isRemoveAd preference to 1 and costs 100 gold.
            Play.Do("send MenuCtrl ShowRemoveADWin", "send KMUITools BtnOK");
            Assert.Equal(1, PlayerPrefs.GetInt("isRemoveAd", 0));
            Assert.Equal(gold - 100, Play.Saved().playerGold);

            // A second attempt, with the flag already set, charges nothing.
            Play.Do("send MenuCtrl ShowRemoveADWin", "send KMUITools BtnOK");
            Assert.Equal(gold - 100, Play.Saved().playerGold);
            Play.NoErrors();
        }

        [Fact]
        public void TapjoyPointsAreRedeemedOnceAndSpent() {
            ForgetWallType();
            // Spending the whole current balance first makes the wall start at exactly 120 points.
            TapjoyPlugin.SpendTapPoints(TapjoyPlugin.QueryTapPoints());
            TapjoyPlugin.AwardTapPoints(120);
            Play.Menu();
            Play.Do("click BtnSelectPlayer1", "send MenuCtrl ShowIAPMainPanel");
            Assert.True(Shown("BtnFreeGold(Clone)"));
            // Twenty seconds of game time pass before the wall panel's labels are read.
            Play.Do("send WallCtrl BtnToWallPanelInMenu", "wait 20");
            Assert.False(Shown("PnlIAPChinaMM"));
            Assert.True(Shown("TapjoyButtonsAndroid(Clone)"));
            // The 120 points are offered as 12 gold and 600 experience: one tenth and five times
            // the score.
            Assert.Equal("120", Play.Find<UILabel>("LabScore").text);
            Assert.Equal("12", Play.Find<UILabel>("LabRedeemGold").text);
            Assert.Equal("600", Play.Find<UILabel>("LabRedeemEXP").text);
            Assert.Contains("Tapjoy: offer wall", Play.Do("send WallCtrl BtnToWall"));
            PlayerData before = Play.Saved();

            // Points earned since the panel showed its 120 are not spent with them.
            TapjoyPlugin.AwardTapPoints(7);
            // Redeeming gold closes PnlWall and credits the 12 gold offered for the displayed 120.
            Play.Do("send WallCtrl BtnRedeemGold");
            Assert.False(Shown("PnlWall"));
            Assert.Equal(7, TapjoyPlugin.QueryTapPoints());
            Assert.Equal(before.playerGold + 12, Play.Saved().playerGold);

            // New points: not redeemed within 3 seconds of the last, and redeemed only once; those
            // earned since the panel showed 7 stay for the next redemption.
            TapjoyPlugin.AwardTapPoints(33);
            // This press comes right after the gold redemption and credits nothing.
            Play.Do("send WallCtrl BtnRedeemEXP");
            Assert.Equal(before.playerPoint, Play.Saved().playerPoint);
            // After 3.1 seconds the 7 points shown earlier become 35 experience (7 × 5), and the
            // 33 newer points remain.
            Play.Do("wait 3.1", "send WallCtrl BtnRedeemEXP");
            Assert.Equal(before.playerPoint + 35, Play.Saved().playerPoint);
            Assert.Equal(33, TapjoyPlugin.QueryTapPoints());
            // The total ends at +200 experience, which is 35 + 33 × 5, so the 33 points are
            // credited once. The remaining presses, including the gold one, add nothing.
            Play.Do("wait 3.1", "send WallCtrl BtnRedeemEXP", "wait 3.1", "send WallCtrl BtnRedeemEXP", "send WallCtrl BtnRedeemGold");
            Assert.Equal(before.playerPoint + 200, Play.Saved().playerPoint);
            Assert.Equal(before.playerGold + 12, Play.Saved().playerGold);
            Play.Do("send WallCtrl BtnToWallPanelInMenu");
            // Reopening the wall panel shows a zero balance.
            Assert.Equal("0", Play.Find<UILabel>("LabScore").text);
            Play.NoErrors();
        }

        [Fact]
        public void YouMiRunsItsEditorBranch() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1");
            // Storing the YouMi provider in PlayerPrefs and clearing the cache makes the reloaded
            // Menu build the YouMi button set.
            PlayerPrefs.SetInt("WallType", (int)WallCtrl.WallType.YouMi);
            ForgetWallType();
            Engine.LoadScene("Menu");
            Play.Do("wait 0.1", "send MenuCtrl ShowIAPMainPanel", "send WallCtrl BtnToWallPanelInMenu");
            Assert.True(Shown("YouMiButtons(Clone)"));
            // In the editor, opening this wall produces no output.
            Assert.Equal(string.Empty, Play.Do("send WallCtrl BtnToWall"));

            // The wall's test screen: its online-parameter button fills its label.
            Engine.LoadScene("YoumiDemo");
            // Tapping screen point (80, 460) hits the online-parameter button; the output also
            // carries the remaining-points line.
            Assert.Equal("0 Points Remained\nonline parameter:NULL\n", Play.Do("wait 0.1", "tap 80 460"));
            // Clears the cached provider again so later tests read it afresh.
            ForgetWallType();
            Play.NoErrors();
        }

        [Fact]
        public void MoreAppsAndLinksOpen() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1");
            // The more-apps button is checked through the log line it emits.
            Assert.Contains("Chartboost: more apps", Play.Do("send MenuCtrl BtnShowMoreApps"));
            // Each opened link is reported as an OpenURL line, so three clicks yield three lines
            // in click order.
            Assert.Equal("OpenURL http://www.example.com\nOpenURL http://www.example.com/android\nOpenURL http://www.example.com\n",
                Play.Do("click BtnOpenURL", "click BtnOpenURLNew", "click UrlLabel"));

            BtnOpenURL link = Play.Find<BtnOpenURL>("BtnOpenURL");
            link.url = "a.b.cn";
            // A URL field without a scheme opens nothing.
            Assert.Equal(string.Empty, Play.Do("click BtnOpenURL"));
            link.url = "https://a.b.cn";
            // With a scheme, the URL opens as given.
            Assert.Equal("OpenURL https://a.b.cn\n", Play.Do("click BtnOpenURL"));
            // A link label's text without a scheme opens with the scheme it is shown with.
            Make.Label(Engine.Find("UrlLabel").transform.parent.gameObject, "Link", "a.b.cn").gameObject.AddComponent<UrlLabel>();
            // Game time advances briefly after the new UrlLabel is added, before it is clicked.
            Assert.Equal("OpenURL http://a.b.cn\n", Play.Do("wait 0.1", "click Link"));
            Play.NoErrors();
        }
    }
}

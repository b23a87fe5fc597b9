/*
 * Plays level InitLevel_1_1 on Easy and drives its story dialog with clicks. It checks that each
 * line types out, that a click completes a line and a later click moves on, and that closing the
 * dialog sets GM.isReadPlot so entering the scene again skips the dialog.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests {

    public class PlotTests {

        [Fact]
        public void PlotTypesAdvancesOnClicksAndPlaysOncePerSlot() {
            Play.Level("InitLevel_1_1", Difficulty.Easy);
            UILabel text = Play.Find<UIMessage>("Message").message;
            string first = Localization.instance.Get("PlotLine1");
            // Just after loading, the first line is still typing, so the label shows a strict
            // prefix of it.
            Assert.True(text.text.Length < first.Length && first.StartsWith(text.text), text.text);
            Play.Do("click Dialog");
            Assert.Equal(first, text.text);
            // The wait lets the second line finish typing before it is compared.
            Play.Do("click Dialog", "wait 3");
            Assert.Equal(Localization.instance.Get("PlotLine2"), text.text);
            Assert.Equal("Hero", Play.Find<UILabel>("CharName").text);
            Play.Do("click Dialog", "click Dialog", "click Dialog", "click Dialog");
            // Four more clicks are not enough to mark the plot read; the fifth closes PnlPlot and
            // sets the flag.
            Assert.False(GM.isReadPlot);
            Play.Do("click Dialog");
            Assert.Null(Engine.Find("PnlPlot"));
            Assert.True(GM.isReadPlot);

            // With the flag set, loading the level scene again must not bring the plot panel back.
            GM.GoToScene(LevelScene.SceneOf("InitLevel_1_1"));
            Play.Do("wait 1.5");
            Assert.Equal(LevelScene.SceneOf("InitLevel_1_1"), Application.loadedLevelName);
            Assert.Null(Engine.Find("PnlPlot"));
            Play.NoErrors();
        }
    }
}

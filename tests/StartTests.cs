/*
 * Starts at the Menu, checks that the tower stat table is loaded, then enters level InitLevel_1_1.
 * It verifies that the switch passes through the Loading scene before the level's own scene.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests {

    public class StartTests {

        [Fact]
        public void MenuLoadsTheTablesAndALevelIsReachedThroughLoading() {
            Play.Menu();
            Assert.Equal("Menu", Application.loadedLevelName);
            StatTower crossBow = GM.FindTowerStat("T0101_CrossBow", 1);
            Assert.Equal("T0101_CrossBow", crossBow.strKey);
            Assert.Equal(1, crossBow.level);

            Play.Do("click BtnSelectPlayer1");
            GM.currentLevelName = "InitLevel_1_1";
            GM.GoToScene(LevelScene.SceneOf("InitLevel_1_1"));
            // One step after GoToScene the Loading scene is active; 1.5 seconds later the level
            // scene is.
            Engine.Step();
            Assert.Equal("Loading", Application.loadedLevelName);
            Engine.Run(1.5f);
            Assert.Equal(LevelScene.SceneOf("InitLevel_1_1"), Application.loadedLevelName);
            Play.NoErrors();
        }
    }
}

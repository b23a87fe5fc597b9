using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests {

    public class TowerTests {

        /// <summary>
        /// Slot 1 with its crossbow at level 2 and these towers unlocked, in level 1-1 on Easy.
        /// </summary>
        static void Level(params StrKeyForTower[] unlock) {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1");
            GM.UpgradeTower("T0101_CrossBow");
            foreach (StrKeyForTower k in unlock) GM.UnlockTower(k);
            Play.Do("click InitLevel_1_1", "click BtnEasy", "click BtnStart", "wait 1.5");
            Random.seed = 1;
        }

        // The level's tower bases 1-6: x 40, 55, 70 by pairs, z 44 then 56 (base 6 at z 48, 4 from base 5).
        static TowerBase Base(int n) {
            return Play.Find<TowerBase>("TowerBase" + n);
        }

        /// <summary>
        /// The icon dragged onto base n with MP to spare; the tower joins the battle half a second later.
        /// </summary>
        static Tower Build(StrKeyForTower key, int n) {
            GameCtrl.self.character.stat.MP = 100;
            Vector3 p = Base(n).transform.position;
            Play.Do("drag Icon_" + key + " " + p.x + " " + p.z, "wait 0.5");
            return Base(n).tower;
        }

        static Enemy Spawn(string key, Vector3 pos) {
            return EnemyCtrl.self.CreateEnemy(GM.FindEnemyStat(key), pos);
        }

        // A zombie of level 1-1 (HP 60, DEF 1) 2.5 beside base n.
        static Enemy Near(int n) {
            return Spawn("EnemyNormalZombie", Base(n).transform.position + new Vector3(2.5f, 0, 0));
        }

        [Fact]
        public void MoreThanFiveTowersOpenTheChoiceWhoseFirstFiveTicksBecomeTheIcons() {
            Level((StrKeyForTower[])System.Enum.GetValues(typeof(StrKeyForTower)));
            Assert.Equal(14, Play.Find<UITable>("TblSelect").transform.childCount);
            Assert.Equal(0, GUICtrl.self.tblTowerIcon.transform.childCount);
            // Nothing ticked: the choice stays open.
            Play.Do("send GUISelectTowerCtrl BtnOK");
            Assert.NotNull(Engine.Find("PnlSelectTower"));

            Play.Do("click T0102_Bola", "click T0105_FireDragon", "click T0103_Ice", "click T0105_FireDragon", "click T0104_Telsa",
                "click T0106_Mortar", "click T0107_PowederKag", "click T0108_ToyHouse", "send GUISelectTowerCtrl BtnOK");
            Assert.Null(Engine.Find("PnlSelectTower"));
            Assert.Equal(new[] { "Icon_T0102_Bola(Clone)", "Icon_T0103_Ice(Clone)", "Icon_T0104_Telsa(Clone)", "Icon_T0106_Mortar(Clone)", "Icon_T0107_PowederKag(Clone)" },
                GUICtrl.self.tblTowerIcon.transform.Cast<Transform>().Select(t => t.name));
            Play.NoErrors();
        }

        [Fact]
        public void DraggingAnIconOntoAFreeBaseBuildsItsTowerAtTheSavedLevelForItsMP() {
            Level();
            Char hero = GameCtrl.self.character;
            GameObject icon = Engine.Find("Icon_T0101_CrossBow(Clone)");
            // Released on the ground: nothing is built, nothing paid, and the preview is gone.
            Play.Do("drag Icon_T0101_CrossBow 30 30");
            Assert.Equal(100, hero.stat.MP);
            Assert.Null(Engine.Find("T0101_CrossBow(Clone)"));

            Play.Do("drag Icon_T0101_CrossBow 40 44");
            Tower t = Base(1).tower;
            Assert.Equal(2, t.stat.level);
            Assert.Equal(120, t.baseStat.HP);
            Assert.Equal(100 - 22, hero.stat.MP);
            // Cooling down for coldTime 3.
            Assert.Contains("takes no pointer now", Play.Do("wait 1", "drag Icon_T0101_CrossBow 55 44"));
            Assert.InRange(icon.GetComponentInChildren<UIFilledSprite>().fillAmount, 0.6f, 0.7f);
            Play.Do("wait 2.1");
            Assert.Equal(0, icon.GetComponentInChildren<UIFilledSprite>().fillAmount);
            Assert.Contains(t, TowerCtrl.self.towersInScene);

            // Short of MP the icon takes no pointer and shows so.
            hero.stat.MP = 10;
            Assert.Contains("takes no pointer now", Play.Do("wait 0.1", "drag Icon_T0101_CrossBow 55 44"));
            Assert.NotNull(Engine.Find("LackMP(Clone)"));

            // A Bagua tree monster leaves a tower base where it falls.
            Spawn("EnemyBaguaTreeMonster", new Vector3(30, 0, 30)).HighUnderAttack(9999);
            hero.stat.MP = 100;
            Play.Do("wait 0.1", "drag Icon_T0101_CrossBow 30 30");
            Assert.NotNull(TowerCtrl.self.GetComponentInChildren<TowerBase>().tower);
            Play.NoErrors();
        }

        [Fact]
        public void CrossBowIceMortarVertigoAndTeslaShootAsTheirClassesSay() {
            Level(StrKeyForTower.T0103_Ice, StrKeyForTower.T0106_Mortar, StrKeyForTower.T0112_Vertigo, StrKeyForTower.T0104_Telsa);
            Build(StrKeyForTower.T0101_CrossBow, 1);
            Build(StrKeyForTower.T0103_Ice, 2);
            Build(StrKeyForTower.T0106_Mortar, 3);
            Build(StrKeyForTower.T0112_Vertigo, 4);
            Build(StrKeyForTower.T0104_Telsa, 5);
            Enemy[] e = { Near(1), Near(2), Near(3), Near(4), Near(5), Spawn("EnemySpider", Base(4).transform.position + new Vector3(1, 0, 2)) };
            Play.Do("wait 0.7");
            // Two bolts at level 2, each ATK 18 less DEF 1.
            Assert.Equal(60 - 2 * 17, e[0].baseStat.HP);
            Assert.Equal(0.5f, e[1].baseStat.speedScale);
            Assert.NotNull(e[2].GetComponent<AttributeFire>());
            Assert.Equal(CharState.Static, e[3].state);
            Assert.Equal(60 - 17, e[4].baseStat.HP);

            // The stun outlasts the Vertigo's interval, so its next shot goes to the spider; the burn
            // takes its toll.
            Play.Do("wait 3");
            Assert.Equal(CharState.Static, e[5].state);
            Assert.NotNull(e[5].GetComponent<AttributeVertigo>());
            Assert.True(e[2].baseStat.HP < 12);
            Play.NoErrors();
        }

        [Fact]
        public void BolaFireDragonBothKegsAndQuickenWorkAroundThemselves() {
            Level(StrKeyForTower.T0102_Bola, StrKeyForTower.T0105_FireDragon, StrKeyForTower.T0114_ChaosKag, StrKeyForTower.T0111_Quicken, StrKeyForTower.T0107_PowederKag);
            Play.Do("click T0102_Bola", "click T0105_FireDragon", "click T0114_ChaosKag", "click T0111_Quicken", "click T0107_PowederKag", "send GUISelectTowerCtrl BtnOK");
            Build(StrKeyForTower.T0102_Bola, 1);
            Tower dragon = Build(StrKeyForTower.T0105_FireDragon, 5);
            Tower keg = Build(StrKeyForTower.T0114_ChaosKag, 3);
            Build(StrKeyForTower.T0107_PowederKag, 4);
            Build(StrKeyForTower.T0111_Quicken, 6);
            Enemy[] e = { Near(1), Near(5), Near(3), Near(4) };
            Play.Do("wait 0.4");
            // Armour rent by half the Bola's ATK 20, and knocked back; the dragon breathes half a
            // second after it turns.
            Assert.Equal(1 - 10, e[0].baseStat.DEF);
            Assert.True(e[0].transform.position.x > 42.5f);
            Assert.Equal(60, e[1].baseStat.HP);
            Play.Do("wait 1");
            Assert.True(e[1].baseStat.HP < 60);
            // Each keg went off once (ATK 60 less DEF 1) and left the battle: the chaos ring confuses
            // the zombie (it takes its own side for its targets), the powder ring sets it burning.
            Assert.Equal(1, e[2].baseStat.HP);
            Assert.Equal(LayerMaskCtrl.enemyLM, e[2].targetLM);
            Assert.DoesNotContain(keg, TowerCtrl.self.towersInScene);
            Play.Do("wait 3");
            Assert.True(keg == null);
            Assert.Equal(1, e[3].baseStat.HP);
            Assert.NotNull(e[3].GetComponent<AttributeFire>());
            // The ring speeds up the player's side in it: the dragon on the next base.
            Assert.Equal(1.5f, dragon.baseStat.speedScale);
            // The burn (ATK 60 less a third) ticks 3.8 s after the ring, within its 5 s.
            Play.Do("wait 1.5");
            Assert.Equal(CharState.Death, e[3].state);
            Play.NoErrors();
        }

        [Fact]
        public void ToyHouseWitchStaffDenfenceAndRecoverHelpTheHero() {
            Level(StrKeyForTower.T0108_ToyHouse, StrKeyForTower.T0109_WitchStaff, StrKeyForTower.T0110_Denfence, StrKeyForTower.T0113_Recover);
            Build(StrKeyForTower.T0108_ToyHouse, 1);
            Build(StrKeyForTower.T0109_WitchStaff, 2);
            Build(StrKeyForTower.T0110_Denfence, 3);
            Tower recover = Build(StrKeyForTower.T0113_Recover, 4);
            // The copper of an enemy falling beside the Denfence is collected at once.
            Near(3).HighUnderAttack(9999);
            Play.Do("wait 0.5");
            Assert.Equal(10, GUICtrl.self.copper);

            Play.Do("wait 16");
            Assert.Equal(3, Engine.SceneObjects.Count(go => go.name == "ToyRobot(Clone)"));
            Assert.Equal(2, Engine.SceneObjects.Count(go => go.name.StartsWith("Potion")));
            Assert.NotNull(recover.GetComponent<AttributeRecover>());
            Char hero = GameCtrl.self.character;
            hero.stat.HP = 100;
            Play.Do("click PotionHP");
            Assert.Equal(100 + 20, hero.stat.HP);
            // A robot with a zombie in reach swings, and the swing plays on.
            ToyRobot robot = (ToyRobot)Object.FindObjectOfType(typeof(ToyRobot));
            Spawn("EnemyNormalZombie", robot.transform.position + new Vector3(1, 0, 0));
            AnimationState swing = robot.animation["attack01"];
            for (int i = 0; i < 200 && !swing.enabled; i++) Engine.Step();
            Play.Do("wait 0.2");
            Assert.True(swing.enabled);
            Play.NoErrors();
        }

        [Fact]
        public void ATowerHitToDeathSinksWithItsSoundAndLeavesTheBattle() {
            Level();
            Tower t = Build(StrKeyForTower.T0101_CrossBow, 5);
            t.baseStat.HP = 3;
            Spawn("EnemyTreeMonster", Base(5).transform.position + new Vector3(2.5f, 0, 0));
            Play.Do("wait 2.5");
            Assert.Equal(CharState.Death, t.state);
            Assert.NotNull(t.GetComponent<EffectTowerDead>());
            Assert.True(t.transform.position.y < 0);
            Assert.Equal("Tower_Disappear", TowerCtrl.self.audio.clip.name);
            Assert.DoesNotContain(t, TowerCtrl.self.towersInScene);
            Play.Do("wait 2");
            Assert.True(t == null);
            Play.NoErrors();
        }
    }
}

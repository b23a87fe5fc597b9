/*
 * Battle-scene tests. Each one enters a level either with Play.Level or with Start, which skips
 * the map by setting GM's level and difficulty and loading that level's scene directly. Time is
 * then advanced with Until or with Play.Do waits. The tests check hero stats, waves, damage
 * numbers, loot, MP, the win and lose panels, and what pause saves. Until steps the Engine one
 * frame at a time and fails the test once its time budget is spent. Random.seed is set before
 * spawns or hits that depend on rolls.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests {

    public class BattleTests {

        // A level not yet open on the map, started as BtnStart does.
        static void Start(string level, Difficulty d) {
            // The slot's save is loaded here, before the level scene reads GM.
            Play.Menu();
            Play.Do("click BtnSelectPlayer1");
            GM.currentLevelName = level;
            GM.difficulty = d;
            // The scene loaded is the one LevelScene maps the level name to; the name and
            // difficulty are set before it loads.
            GM.GoToScene(LevelScene.SceneOf(level));
            // 1.5 seconds is the same load wait the map path uses ("wait 1.5").
            Engine.Run(1.5f);
        }

        // Runs frames until done holds (at most max seconds).
        static void Until(System.Func<bool> done, float max = 90) {
            // done is checked before each step, so a condition that is already true costs no
            // frames; the assert fails once Time.time passes the budget, 90 seconds by default.
            for (float end = Time.time + max; !done(); Engine.Step()) Assert.True(Time.time < end, "timed out");
        }

        /// <summary>
        /// Read from GameCtrl.self on every access, so after a scene load it returns the new hero.
        /// </summary>
        static Char Hero { get { return GameCtrl.self.character; } }

        static Enemy First(EnemyStrKey key) {
            // LINQ First throws InvalidOperationException when no live enemy has the key.
            return EnemyCtrl.self.enemys.First(e => e.key == key);
        }

        [Fact]
        public void StartingALevelSetsUpLevelHeroMusicAndCamera() {
            Play.Level("InitLevel_1_1", Difficulty.Easy);
            Assert.Equal("InitLevel_1_1", GameCtrl.self.level.level);
            Assert.Equal(Engine.Find("CharStartPos").transform.position, Hero.transform.position);
            StatChar s = GM.getStatChar;
            StatEquip weapon = GM.GetEquipped(EquipType.Weapon);
            // The hero's ATK and max HP are the character's stats plus the equipped weapon's.
            Assert.Equal(s.ATK + weapon.ATK, Hero.stat.ATK);
            Assert.Equal(s.HP + weapon.HP, Hero.stat.maxHP);
            AudioSource music = Play.Find<AudioSource>("BGMusic");
            Assert.Equal("bg_music_03", music.clip.name);
            Assert.True(music.isPlaying);

            Vector3 cam = Camera.main.transform.position;
            Play.Do("wait 12");
            // After 12 seconds the camera has moved towards +x.
            Assert.True(Camera.main.transform.position.x > cam.x);
            Play.NoErrors();
        }

        [Fact]
        public void ADragTurnsTheOrbitCameraAroundTheField() {
            Play.Level("InitLevel_1_1", Difficulty.Easy);
            Transform orbit = Engine.Find("OrbitCam").transform;
            Assert.Equal(0f, orbit.eulerAngles.y);
            // 30 screen units to the right: Mouse X 3 in all, 250 x 0.02 degrees each.
            Play.Do("drag Ground 30 0");
            Assert.Equal(15f, orbit.eulerAngles.y, 2);
            Assert.Equal(10f, Vector3.Distance(orbit.position, Engine.Find("FieldCenter").transform.position), 3);
            // A second later the angle is unchanged, so the turn does not drift on after the drag
            // ends.
            Play.Do("wait 1");
            Assert.Equal(15f, orbit.eulerAngles.y, 2);
            Play.NoErrors();
        }

        [Fact]
        public void WavesComeInTheLevelsOrderAndHardStrengthensAndCopiesThem() {
            Start("InitLevel_1_1", Difficulty.Hard);
            // The seed is set after the scene load and before the waves start spawning.
            Random.seed = 3;
            Play.Do("wait 18");
            EnemyCtrl ctrl = EnemyCtrl.self;
            Assert.Equal(ctrl.enemys.Count, GUICtrl.self.enemyAmount);
            // Copies are clones of a spawned enemy.
            Assert.Equal(new[] { "EnemyNormalZombie", "EnemySpider", "EnemyNormalZombie", "Boss01" },
                ctrl.enemys.Where(e => !e.name.EndsWith(")(Clone)")).Select(e => e.strKey));
            // More than the four originals means Hard added copies. A copy's name ends in
            // ")(Clone)" because it is cloned from an enemy that was already spawned.
            Assert.True(ctrl.enemys.Count > 4);
            Assert.IsType<EnemyNormalZombie>(ctrl.enemys[0]);
            // Level HP 60 and the boss's own 500, each with a fifth more on Hard.
            Assert.All(ctrl.enemys.Where(e => e.key == EnemyStrKey.EnemyNormalZombie), e => Assert.Equal(72, e.stat.maxHP));
            Boss boss = (Boss)First(EnemyStrKey.Boss01);
            // 600 is 500 plus a fifth; in the same way the 72 above is 60 plus 12.
            Assert.Equal(600, boss.stat.HP);
            Assert.Equal(14, boss.stat.underAttackCount);
            // LabKills shows "kills/total", and the total is the live enemy count.
            Assert.Equal("" + ctrl.enemys.Count, Play.Find<UILabel>("LabKills").text.Split('/')[1]);
            // CreateBoss hands back the boss it sent, not its prefab.
            Assert.Contains(ctrl.CreateBoss(GM.FindBossStat("Boss01"), Vector3.zero), ctrl.enemys);
            Play.NoErrors();
        }

        [Fact]
        public void EnemiesWalkToTheHeroHitStaggerAndDie() {
            Start("InitLevel_2_1", Difficulty.Easy);
            // Level 2-1 has two enemies on the field at this point.
            Until(() => EnemyCtrl.self.enemys.Count == 2);
            Enemy thin = First(EnemyStrKey.EnemyCateranThin);
            // It staggers at its second hit (ATK 30 less DEF 6), showing its HP bar and the damage.
            Until(() => thin.state == CharState.UnderAttack);
            Transform hud = Engine.Find("hud_EnemyCateranThin(Clone)").transform;
            // Each hit does 30 − 6 = 24, so two hits take 144 HP down to 96, which is 96/144 on
            // the bar.
            Assert.Equal(96f / 144, hud.GetComponentInChildren<UISlider>().sliderValue, 3);
            Assert.Equal(new[] { "-24", "-24" }, hud.GetComponentInChildren<HUDText>().texts);
            Until(() => Hero.stat.HP < Hero.stat.maxHP);
            Until(() => GUICtrl.self.kills == 1);
            // One kill gives 16 EXP and raises the achievement kill counter to 1.
            Assert.Equal(16, GUICtrl.self.EXP);
            Assert.Equal(1, AchievementCtrl.curAch.kills);
            Loot copper = Engine.Find("Copper(Clone)").GetComponent<Loot>();
            // The 30-copper drop lies exactly where the enemy died.
            Assert.Equal(30, copper.count);
            Assert.Equal(thin.transform.position, copper.transform.position);
            Assert.DoesNotContain(thin, EnemyCtrl.self.enemys);
            Play.NoErrors();
        }

        [Fact]
        public void RangedEnemiesShootTheHeroFromTheirRange() {
            Start("InitLevel_3_1", Difficulty.Easy);
            Until(() => Hero.stat.HP < Hero.stat.maxHP);
            // Hit while nothing is within the hero's reach of 3.
            Assert.All(EnemyCtrl.self.enemys, e => Assert.True(Vector3.Distance(e.transform.position, Hero.transform.position) > 5));
            // The hero stays Idle because no enemy is within reach to strike back.
            Assert.Equal(CharState.Idle, Hero.state);
            Play.NoErrors();
        }

        [Fact]
        public void HeroFightsBackRegainsMPAndTakesPotions() {
            Play.Menu();
            Play.Do("click BtnSelectPlayer1");
            // The tower is unlocked and saved before the map's BtnStart path builds the battle.
            GM.UnlockTower(StrKeyForTower.T0109_WitchStaff);
            GM.SavePlayerData();
            Play.Do("click InitLevel_1_1", "click BtnEasy", "click BtnStart", "wait 1.5");
            Random.seed = 2;
            // Only the hero fights: the spider falls to two hits of ATK 30 less DEF 1.
            Until(() => GUICtrl.self.kills == 1);
            // 30 − 1 = 29 on each of the two hits.
            Assert.Equal(new[] { "-29", "-29" }, Engine.Find("hud_EnemySpider(Clone)").GetComponentInChildren<HUDText>().texts);

            // Towers cost MP; it comes back by 5 a second up to the start's 100.
            Play.Do("drag Icon_T0109_WitchStaff 40 56");
            // 100 − 35: placing the WitchStaff costs 35 MP. Two seconds at 5 a second give 75.
            // Seven more seconds would reach 110, but MP stops at 100.
            Assert.Equal(65, Hero.stat.MP);
            Play.Do("wait 2");
            Assert.Equal(75, Hero.stat.MP);
            Play.Do("wait 7");
            Assert.Equal(100, Hero.stat.MP);
            // The crossbow's cost is not asserted; mp is read after it is placed.
            Play.Do("drag Icon_T0101_CrossBow 55 44");
            int mp = Hero.stat.MP;
            Play.Do("click PotionMP", "click PotionHP");
            // The MP potion adds 20, and the HP potion refills HP to the maximum.
            Assert.Equal(mp + 20, Hero.stat.MP);
            Assert.Equal(Hero.stat.maxHP, Hero.stat.HP);
            Play.NoErrors();
        }

        [Fact]
        public void CopperIsCollectedByAClickOrACollectEvent() {
            Play.Level("InitLevel_1_1", Difficulty.Easy);
            Until(() => GUICtrl.self.kills == 1);
            Play.Do("click Copper");
            // The save holds 110, which is 100 plus this drop's 10, while LabCopper counts only
            // the 10 gathered in this battle.
            Assert.Equal(110, Play.Saved().playerCopper);
            Assert.Equal("10", Play.Find<UILabel>("LabCopper").text);
            Assert.Null(Engine.Find("Copper(Clone)"));
            Until(() => GUICtrl.self.kills == 2);
            // Collection through the message gives the same 10 as a click: 110 becomes 120.
            Engine.Find("Copper(Clone)").SendMessage("CollectEvent", Hero.gameObject);
            Assert.Equal(120, Play.Saved().playerCopper);
            Play.NoErrors();
        }

        [Fact]
        public void AWonLevelIsScoredOpensTheNextOnTheMapAndUnlocksItsTower() {
            Play.Level("InitLevel_1_1", Difficulty.Easy);
            int exp = Play.Saved().playerPoint;
            // The whole level is allowed up to 100 seconds.
            Until(() => GameCtrl.self.winPanel.activeSelf, 100);
            // The score is the HP percent rounded up; for example, an HPPercent of 0.834 scores
            // 84.
            Assert.Equal(Mathf.CeilToInt(Hero.stat.HPPercent * 100), GM.LoadLevelScore());
            // The battle's EXP is added to the saved playerPoint.
            Assert.Equal(exp + GUICtrl.self.EXP, Play.Saved().playerPoint);
            Assert.False(GameCtrl.self.losePanel.activeSelf);
            Play.Do("click BtnToMenu", "wait 1.5");
            Assert.Equal("Menu", Application.loadedLevelName);
            // An enabled collider on 1-2 means the level is open on the map.
            Assert.True(Engine.Find("InitLevel_1_2").GetComponent<Collider>().enabled);
            // Winning 1-1 unlocks the Bola: its lock is gone, it shows its stats, and it joins the battle.
            Play.Do("click BtnToUpgrade", "click UITower_T0102_Bola");
            Assert.False(Engine.Find("UITower_T0102_Bola").transform.Find("lock").GetComponent<UISprite>().enabled);
            Assert.Equal(GM.FindTowerStat("T0102_Bola").Name, Play.Find<UILabel>("CharName").text);
            Play.Do("click BtnToMap", "click InitLevel_1_2", "click BtnEasy", "click BtnStart", "wait 1.5");
            // Two tower icons in the 1-2 battle, the Bola now among them.
            Assert.Equal(2, GUICtrl.self.tblTowerIcon.transform.childCount);
            Play.NoErrors();
        }

        [Fact]
        public void TheLevelIsLostWhenTheHeroDies() {
            Start("InitLevel_2_3", Difficulty.Normal);
            Until(() => GameCtrl.self.losePanel.activeSelf);
            Assert.Equal(CharState.Death, Hero.state);
            Assert.False(GameCtrl.self.winPanel.activeSelf);
            // A lost level stores a score of 0.
            Assert.Equal(0, GM.LoadLevelScore());
            int created = GUICtrl.self.enemyAmount;
            Play.Do("wait 20");
            // No further enemies are created once the hero is dead.
            Assert.Equal(created, GUICtrl.self.enemyAmount);
            Play.NoErrors();
        }

        [Fact]
        public void PauseSavesTheBattleAndResumeLoadsIt() {
            Play.Level("InitLevel_1_1", Difficulty.Easy);
            GameSceneData data = GM.gameData;
            Play.Do("pause");
            // Pause writes the battle under key "bd", encrypted with Play.Password; here it
            // decrypts to "{}". GM.gameData stays the same instance until resume loads a new one.
            Assert.Equal("{}", KMTools.Decrypt(PlayerPrefs.GetString("bd", ""), Play.Password));
            Assert.Same(data, GM.gameData);
            Play.Do("resume");
            Assert.NotSame(data, GM.gameData);
            Assert.NotNull(GM.gameData);
            Play.NoErrors();
        }
    }
}

using System.Reflection;
using UnityEngine;

namespace Game.Tests {

    /// <summary>
    /// The game as the example runs it: each test starts from cleared PlayerPrefs and a freshly loaded Menu.
    /// </summary>
    static class Play {

        // GM's save password and slot 1's PlayerPrefs key (private constants in GM.cs).
        public const string Password = "REPLACE_WITH_SAVE_KEY", Slot1 = "kljdhcqevbimeehtr";

        /// <summary>
        /// A slot's save as the game keeps it.
        /// </summary>
        public static PlayerData Saved(string slotKey = Slot1) {
            return ReadFileTool.JsonToClass<PlayerData>(KMTools.Decrypt(PlayerPrefs.GetString(slotKey, string.Empty), Password));
        }

        static System.IO.StringWriter errors;

        /// <summary>
        /// Fails with what the game logged as errors (script exceptions included) since the test began.
        /// </summary>
        public static void NoErrors() {
            Xunit.Assert.True(errors.ToString().Length == 0, errors.ToString());
        }

        public static void Menu() {
            System.Console.SetError(errors = new System.IO.StringWriter());
            Engine.Reset();
            PlayerPrefs.DeleteAll();
            GM.isStart = false;
            GM.currentSceneName = "Menu";
            // The billing listener keeps itself across scenes; a new game has none yet.
            typeof(KMChinamobileIAPListener).GetField("_instanceFound", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            Host.Start();
        }

        /// <summary>
        /// Runs the example's commands; returns what they printed.
        /// </summary>
        public static string Do(params string[] commands) {
            string printed = string.Empty;
            foreach (string c in commands) printed += Host.Run(c);
            return printed;
        }

        public static T Find<T>(string name) where T : Component {
            return Engine.Find(name).GetComponent<T>();
        }

        /// <summary>
        /// Slot 1 chosen, then the level started from the map at that difficulty.
        /// </summary>
        public static void Level(string levelName, Difficulty difficulty) {
            Menu();
            Do("click BtnSelectPlayer1", "click " + levelName, "click Btn" + difficulty, "click BtnStart", "wait 1.5");
        }
    }
}

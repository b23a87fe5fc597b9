// Stand-in for the Unity engine's Application (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public static class Application {
        // The game runs as in the editor's play mode.
        public static RuntimePlatform platform {
            get { return RuntimePlatform.WindowsEditor; }
        }

        public static SystemLanguage systemLanguage {
            get {
                switch (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName) {
                    case "zh": return SystemLanguage.Chinese;
                    case "ko": return SystemLanguage.Korean;
                    case "ja": return SystemLanguage.Japanese;
                    default: return SystemLanguage.English;
                }
            }
        }

        public static string loadedLevelName {
            get { return Engine.loadedLevelName; }
        }

        public static void LoadLevel(string name) {
            Engine.LoadScene(name);
        }

        public static void OpenURL(string url) {
            System.Console.WriteLine("OpenURL " + url);
        }
    }
}

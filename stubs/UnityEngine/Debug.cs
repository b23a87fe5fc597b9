// Stand-in for the Unity engine's Debug (UnityEngine), for running the game's scripts without Unity: prints.
namespace UnityEngine {
    public static class Debug {
        public static void Log(object message) {
            System.Console.WriteLine(message);
        }

        public static void LogError(object message) {
            System.Console.Error.WriteLine(message);
        }

        public static void LogError(object message, Object context) {
            System.Console.Error.WriteLine(message);
        }
    }
}

// Stand-in for the Unity engine's Time (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public static class Time {
        // Game time and real time, kept in double so long runs stay exact.
        internal static double now;
        internal static double real;

        public static float time {
            get { return (float)now; }
        }

        public static float deltaTime { get; internal set; }

        public static int frameCount { get; private set; }

        public static float timeScale { get; set; } = 1f;

        internal static void Advance(double gameDelta, float realDelta) {
            now += gameDelta;
            real += realDelta;
            deltaTime = (float)gameDelta;
            frameCount++;
        }

        internal static void Reset() {
            now = 0;
            real = 0;
            deltaTime = 0;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}

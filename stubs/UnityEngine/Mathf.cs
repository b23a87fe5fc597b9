// Stand-in for the Unity engine's Mathf (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    /// <summary>
    /// Float and int helpers computed with System.Math. Unity's Mathf has many more members, such
    /// as Sqrt, trigonometry and approximate comparison.
    /// </summary>
    public static class Mathf {
        public static float Clamp(float value, float min, float max) {
            return value < min ? min : value > max ? max : value;
        }

        public static float Max(float a, float b) {
            return a > b ? a : b;
        }

        public static int Max(int a, int b) {
            return a > b ? a : b;
        }

        public static float Min(float a, float b) {
            return a < b ? a : b;
        }

        public static int Min(int a, int b) {
            return a < b ? a : b;
        }

        public static float Clamp01(float value) {
            return Clamp(value, 0f, 1f);
        }

        public static float Lerp(float a, float b, float t) {
            return a + (b - a) * Clamp(t, 0f, 1f);
        }

        public static int CeilToInt(float f) {
            return (int)System.Math.Ceiling(f);
        }

        public static int FloorToInt(float f) {
            return (int)System.Math.Floor(f);
        }

        // Halves go to the even number, as in Unity.
        public static int RoundToInt(float f) {
            return (int)System.Math.Round(f);
        }

        public static float Abs(float f) {
            return System.Math.Abs(f);
        }
    }
}

// Stand-in for the Unity engine's Gizmos (UnityEngine), for running the game's scripts without Unity: draws nothing.
namespace UnityEngine {
    public static class Gizmos {
        public static Color color { get; set; }

        public static void DrawWireSphere(Vector3 center, float radius) {
        }
    }
}

// Stand-in for the Unity engine's ForceMode (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public enum ForceMode {
        VelocityChange = 2
    }
}

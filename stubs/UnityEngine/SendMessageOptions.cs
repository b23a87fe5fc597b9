// Stand-in for the Unity engine's SendMessageOptions (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public enum SendMessageOptions {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}

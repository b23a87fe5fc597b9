// Stand-in for the Unity engine's WrapMode (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public enum WrapMode {
        Once = 1,
        Loop = 2
    }
}

// Stand-in for the Unity engine's SystemLanguage (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public enum SystemLanguage {
        Chinese = 6,
        English = 10,
        Japanese = 22,
        Korean = 23
    }
}

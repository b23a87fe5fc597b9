// Stand-in for the Unity engine's RuntimePlatform (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public enum RuntimePlatform {
        OSXEditor = 0,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11
    }
}

// Stand-in for the Unity engine's AudioClip (UnityEngine), for running the game's scripts without Unity.
// A silent placeholder with a name and a length.
namespace UnityEngine {
    public class AudioClip : Object {
        public float length { get; set; }
    }
}

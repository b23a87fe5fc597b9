// Stand-in for the Unity engine's AnimationClip (UnityEngine), for running the game's scripts without Unity.
// A blank placeholder with a name and a length.
namespace UnityEngine {
    public class AnimationClip : Object {
        public float length { get; set; }
    }
}

// Stand-in for the Unity engine's AnimationState (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    [System.Serializable]
    public class AnimationState {
        public string name;
        public AnimationClip clip;
        public float speed = 1f;
        public int layer;
        public WrapMode wrapMode;
        public float time;
        public bool enabled;

        public float length {
            get { return clip.length; }
        }
    }
}

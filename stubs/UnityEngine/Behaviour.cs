// Stand-in for the Unity engine's Behaviour (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public class Behaviour : Component {
        internal bool enabledField = true;

        public bool enabled {
            get { return enabledField; }
            set {
                if (enabledField == value) return;
                enabledField = value;
                Engine.EnabledChanged(this);
            }
        }
    }
}

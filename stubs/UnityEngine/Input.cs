// Stand-in for the Unity engine's Input (UnityEngine), for running the game's scripts without Unity; the host sets it.
using System.Collections.Generic;

namespace UnityEngine {
    public static class Input {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> up = new HashSet<string>();
        static readonly List<KeyValuePair<string, bool>> changes = new List<KeyValuePair<string, bool>>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetButtonUp(string buttonName) {
            return up.Contains(buttonName);
        }

        public static float GetAxis(string axisName) {
            float v;
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        // Host: press or release a button; GetButtonUp sees it in the next frame.
        public static void SetButton(string name, bool isDown) {
            changes.Add(new KeyValuePair<string, bool>(name, isDown));
        }

        public static void SetAxis(string name, float value) {
            axes[name] = value;
        }

        internal static void NextFrame() {
            up.Clear();
            foreach (KeyValuePair<string, bool> c in changes) {
                if (c.Value) held.Add(c.Key);
                else if (held.Remove(c.Key)) up.Add(c.Key);
            }
            changes.Clear();
        }

        internal static void Reset() {
            held.Clear();
            up.Clear();
            changes.Clear();
            axes.Clear();
            mousePosition = Vector3.zero;
        }
    }
}

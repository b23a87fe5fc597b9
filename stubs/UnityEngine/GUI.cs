// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine), for running the game's scripts without Unity.
using System.Collections.Generic;

namespace UnityEngine {
    public static class GUI {
        // The text each label place shows now, to print it only when it changes.
        static readonly Dictionary<Rect, string> labels = new Dictionary<Rect, string>();

        // True when the pointer ("Fire1") was released inside position this frame; the rect is in
        // Input.mousePosition's coordinates.
        public static bool Button(Rect position, string text) {
            return Input.GetButtonUp("Fire1") && position.Contains(Input.mousePosition);
        }

        // Nothing is drawn: the text is printed when the text at that place changes.
        public static void Label(Rect position, string text) {
            string shown;
            labels.TryGetValue(position, out shown);
            if (text == shown) return;
            labels[position] = text;
            if (!string.IsNullOrEmpty(text)) System.Console.WriteLine(text);
        }

        internal static void Reset() {
            labels.Clear();
        }
    }
}

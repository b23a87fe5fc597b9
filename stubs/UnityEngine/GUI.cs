// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public static class GUI {
        // True when the pointer ("Fire1") was released inside position this frame; the rect is in
        // Input.mousePosition's coordinates.
        public static bool Button(Rect position, string text) {
            return Input.GetButtonUp("Fire1") && position.Contains(Input.mousePosition);
        }

        public static void Label(Rect position, string text) {
        }
    }
}

// Stand-in for the Unity engine's AddComponentMenu attribute (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public sealed class AddComponentMenu : System.Attribute {
        public AddComponentMenu(string menuName) {
        }
    }
}

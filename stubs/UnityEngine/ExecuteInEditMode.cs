// Stand-in for the Unity engine's ExecuteInEditMode attribute (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public sealed class ExecuteInEditMode : System.Attribute {
    }
}

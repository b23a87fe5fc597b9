// Stand-in for the Unity engine's RaycastHit (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public struct RaycastHit {
        public Vector3 point { get; set; }
        public Collider collider { get; internal set; }
    }
}

// Stand-in for the Unity engine's Collider (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public abstract class Collider : Component {
        public bool enabled = true;
        public bool isTrigger;

        // Distance from p to the shape (0 inside it).
        internal abstract float Distance(Vector3 p);

        // Where the ray enters the shape: the game's rays are cast at boxes only, so other shapes
        // take none.
        internal virtual bool Hit(Ray ray, out float t) {
            t = 0;
            return false;
        }

        // The world-space axis-aligned box around the shape.
        internal abstract void Bounds(out Vector3 min, out Vector3 max);

        public Vector3 ClosestPointOnBounds(Vector3 position) {
            Vector3 min, max;
            Bounds(out min, out max);
            return new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
        }

        internal static float MaxAbs(float a, float b) {
            return System.Math.Max(System.Math.Abs(a), System.Math.Abs(b));
        }
    }
}

// Stand-in for the Unity engine's SphereCollider (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    /// <summary>
    /// Rays never hit this sphere, unlike Unity's sphere colliders; it answers only distance and
    /// bounds queries.
    /// </summary>
    public class SphereCollider : Collider {
        public float radius = 0.5f;
        public Vector3 center;

        Vector3 WorldCenter {
            get { return transform.TransformPoint(center); }
        }

        float WorldRadius {
            get {
                Vector3 s = transform.lossyScale;
                return radius * MaxAbs(MaxAbs(s.x, s.y), s.z);
            }
        }

        internal override float Distance(Vector3 p) {
            return System.Math.Max((p - WorldCenter).magnitude - WorldRadius, 0f);
        }

        internal override void Bounds(out Vector3 min, out Vector3 max) {
            Vector3 r = Vector3.one * WorldRadius;
            min = WorldCenter - r;
            max = WorldCenter + r;
        }
    }
}

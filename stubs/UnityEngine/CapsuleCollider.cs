// Stand-in for the Unity engine's CapsuleCollider (UnityEngine), for running the game's scripts without Unity.
// Always an upright capsule.
namespace UnityEngine {
    public class CapsuleCollider : Collider {
        public float radius = 0.5f;
        public float height = 2f;
        public Vector3 center;

        // World centre, radius and the half length of the inner segment.
        void Shape(out Vector3 c, out float r, out float half) {
            Vector3 s = transform.lossyScale;
            c = transform.TransformPoint(center);
            r = radius * MaxAbs(s.x, s.z);
            half = System.Math.Max(height * System.Math.Abs(s.y) * 0.5f - r, 0f);
        }

        internal override float Distance(Vector3 p) {
            Vector3 c;
            float r, half;
            Shape(out c, out r, out half);
            Vector3 onAxis = new Vector3(c.x, Mathf.Clamp(p.y, c.y - half, c.y + half), c.z);
            return System.Math.Max((p - onAxis).magnitude - r, 0f);
        }

        internal override void Bounds(out Vector3 min, out Vector3 max) {
            Vector3 c;
            float r, half;
            Shape(out c, out r, out half);
            Vector3 e = new Vector3(r, r + half, r);
            min = c - e;
            max = c + e;
        }
    }
}

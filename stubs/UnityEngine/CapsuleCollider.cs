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

        internal override bool Hit(Ray ray, out float t) {
            Vector3 c;
            float r, half;
            Shape(out c, out r, out half);
            if (Distance(ray.origin) <= 0) {
                t = 0;
                return false;
            }
            t = float.PositiveInfinity;
            float s;
            if (RaySphere(ray, c + new Vector3(0, half, 0), r, out s)) t = s;
            if (RaySphere(ray, c - new Vector3(0, half, 0), r, out s) && s < t) t = s;
            // The side of the cylinder between the two caps.
            Vector3 o = ray.origin - c, d = ray.direction;
            float a = d.x * d.x + d.z * d.z;
            if (a > 1e-8f) {
                float b = o.x * d.x + o.z * d.z, k = o.x * o.x + o.z * o.z - r * r;
                float disc = b * b - a * k;
                if (disc >= 0) {
                    s = (-b - (float)System.Math.Sqrt(disc)) / a;
                    float y = o.y + s * d.y;
                    if (s >= 0 && y >= -half && y <= half && s < t) t = s;
                }
            }
            return t < float.PositiveInfinity;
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

// Stand-in for the Unity engine's BoxCollider (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    /// <summary>
    /// Builds the box's world centre, rotation and scaled half extents, then answers distance, ray
    /// and bounds queries from them. A ray that starts inside the box reports no hit because its
    /// entry distance is negative, which matches Unity, where raycasts ignore colliders that
    /// contain the ray's origin.
    /// </summary>
    public class BoxCollider : Collider {
        public Vector3 size = Vector3.one;
        public Vector3 center;

        // World centre, rotation and half extents.
        void Shape(out Vector3 c, out Quaternion rot, out Vector3 half) {
            Vector3 s = transform.lossyScale;
            c = transform.TransformPoint(center);
            rot = transform.rotation;
            half = new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), System.Math.Abs(size.z * s.z)) * 0.5f;
        }

        internal override float Distance(Vector3 p) {
            Vector3 c, h;
            Quaternion rot;
            Shape(out c, out rot, out h);
            Vector3 q = Quaternion.Inverse(rot) * (p - c);
            Vector3 d = new Vector3(System.Math.Max(System.Math.Abs(q.x) - h.x, 0f), System.Math.Max(System.Math.Abs(q.y) - h.y, 0f), System.Math.Max(System.Math.Abs(q.z) - h.z, 0f));
            return d.magnitude;
        }

        internal override bool Hit(Ray ray, out float t) {
            Vector3 c, h;
            Quaternion rot;
            Shape(out c, out rot, out h);
            Quaternion inv = Quaternion.Inverse(rot);
            Vector3 o = inv * (ray.origin - c), d = inv * ray.direction;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
            for (int i = 0; i < 3; i++) {
                if (System.Math.Abs(ds[i]) < 1e-8f) {
                    if (System.Math.Abs(os[i]) > hs[i]) {
                        t = 0;
                        return false;
                    }
                    continue;
                }
                float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            t = near;
            return near <= far && near >= 0;
        }

        internal override void Bounds(out Vector3 min, out Vector3 max) {
            Vector3 c, h;
            Quaternion rot;
            Shape(out c, out rot, out h);
            Vector3 ax = rot * new Vector3(h.x, 0, 0), ay = rot * new Vector3(0, h.y, 0), az = rot * new Vector3(0, 0, h.z);
            Vector3 e = new Vector3(
                System.Math.Abs(ax.x) + System.Math.Abs(ay.x) + System.Math.Abs(az.x),
                System.Math.Abs(ax.y) + System.Math.Abs(ay.y) + System.Math.Abs(az.y),
                System.Math.Abs(ax.z) + System.Math.Abs(ay.z) + System.Math.Abs(az.z));
            min = c - e;
            max = c + e;
        }
    }
}

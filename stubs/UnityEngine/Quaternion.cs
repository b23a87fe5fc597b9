// Stand-in for the Unity engine's Quaternion (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public struct Quaternion {
        public float x;
        public float y;
        public float z;
        public float w;

        const float Deg = (float)(180.0 / System.Math.PI);

        public Quaternion(float x, float y, float z, float w) {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity {
            get { return new Quaternion(0, 0, 0, 1); }
        }

        // Unity's order: z, then x, then y (all in degrees).
        public static Quaternion Euler(float x, float y, float z) {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        }

        public static Quaternion Euler(Vector3 euler) {
            return Euler(euler.x, euler.y, euler.z);
        }

        static Quaternion AngleAxis(float angle, Vector3 axis) {
            Vector3 n = axis.normalized;
            float h = angle / Deg * 0.5f;
            float s = (float)System.Math.Sin(h);
            return new Quaternion(n.x * s, n.y * s, n.z * s, (float)System.Math.Cos(h));
        }

        // Turns +z onto forward with +y as near to upwards as it can be.
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
            Vector3 f = forward.normalized;
            // A zero forward gives identity without any message here, while Unity also logs that
            // the look rotation viewing vector is zero.
            if (f == Vector3.zero) return identity;
            Vector3 r = Vector3.Cross(upwards, f);
            if (r.magnitude < 1e-6f) r = Vector3.Cross(Vector3.forward, f);
            r = r.normalized;
            Vector3 u = Vector3.Cross(f, r);
            return FromAxes(r, u, f);
        }

        public static Quaternion LookRotation(Vector3 forward) {
            return LookRotation(forward, Vector3.up);
        }

        public static Quaternion Inverse(Quaternion q) {
            return new Quaternion(-q.x, -q.y, -q.z, q.w);
        }

        public Vector3 eulerAngles {
            get {
                float m12 = 2 * (y * z - w * x);
                float ex, ey, ez;
                if (System.Math.Abs(m12) > 0.99999f) {
                    ex = m12 < 0 ? 90f : -90f;
                    ey = (float)System.Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z)) * Deg;
                    ez = 0;
                } else {
                    ex = (float)System.Math.Asin(-m12) * Deg;
                    ey = (float)System.Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)) * Deg;
                    ez = (float)System.Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z)) * Deg;
                }
                return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
            }
        }

        static float Wrap(float a) {
            a %= 360f;
            return a < 0 ? a + 360f : a + 0f;
        }

        // The rotation whose matrix has columns r, u, f.
        static Quaternion FromAxes(Vector3 r, Vector3 u, Vector3 f) {
            float trace = r.x + u.y + f.z;
            Quaternion q;
            if (trace > 0) {
                float s = (float)System.Math.Sqrt(trace + 1) * 2;
                q = new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
            } else if (r.x > u.y && r.x > f.z) {
                float s = (float)System.Math.Sqrt(1 + r.x - u.y - f.z) * 2;
                q = new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            } else if (u.y > f.z) {
                float s = (float)System.Math.Sqrt(1 + u.y - r.x - f.z) * 2;
                q = new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
            } else {
                float s = (float)System.Math.Sqrt(1 + f.z - r.x - u.y) * 2;
                q = new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, 0.25f * s, (r.y - u.x) / s);
            }
            return q;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point) {
            Vector3 q = new Vector3(rotation.x, rotation.y, rotation.z);
            Vector3 t = 2f * Vector3.Cross(q, point);
            return point + rotation.w * t + Vector3.Cross(q, t);
        }

        public override string ToString() {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
        }
    }
}

// Stand-in for the Unity engine's Physics queries (UnityEngine), for running the game's scripts without Unity.
// Enabled colliders of active scene objects whose layer is in the mask.
using System.Collections.Generic;

namespace UnityEngine {
    public static class Physics {
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1) {
            List<Collider> found = new List<Collider>();
            foreach (Collider c in Colliders(layerMask))
                if (c.Distance(position) <= radius) found.Add(c);
            return found.ToArray();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = -5) {
            hitInfo = new RaycastHit();
            float best = distance;
            Collider hit = null;
            foreach (Collider c in Colliders(layerMask)) {
                float t;
                if (c.Hit(ray, out t) && t <= best) {
                    best = t;
                    hit = c;
                }
            }
            if (hit == null) return false;
            // Only the collider and point are set here, while Unity's Raycast also fills in the
            // hit's distance and surface normal.
            hitInfo.collider = hit;
            hitInfo.point = ray.GetPoint(best);
            return true;
        }

        static List<Collider> Colliders(int layerMask) {
            List<Collider> list = new List<Collider>();
            foreach (GameObject go in Engine.objects) {
                if ((layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy) continue;
                foreach (Component c in go.components) {
                    Collider col = c as Collider;
                    if (col != null && col.enabled) list.Add(col);
                }
            }
            return list;
        }
    }
}

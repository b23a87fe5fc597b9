// Stand-in for NGUI's UICamera (NGUI 2.x), for running the game's scripts without Unity.
using UnityEngine;

public class UICamera : MonoBehaviour {
    // The hit of the last Raycast that hit something.
    public static RaycastHit lastHit;

    // Hit-tests the enabled colliders of active UI objects (a widget, or under a panel) at the
    // screen point (x, y): the nearest one (lowest z) whose box covers the point wins.
    public static bool Raycast(Vector3 inPos, ref RaycastHit hit) {
        Collider best = null;
        float bestZ = 0f;
        foreach (GameObject go in Engine.SceneObjects) {
            if (!go.activeInHierarchy || !IsUI(go)) continue;
            foreach (Collider c in go.GetComponents<Collider>()) {
                if (!c.enabled) continue;
                Vector3 min, max;
                c.Bounds(out min, out max);
                if (inPos.x < min.x || inPos.x > max.x || inPos.y < min.y || inPos.y > max.y) continue;
                if (best == null || min.z < bestZ) {
                    best = c;
                    bestZ = min.z;
                }
            }
        }
        if (best == null) return false;
        hit = new RaycastHit();
        hit.collider = best;
        hit.point = new Vector3(inPos.x, inPos.y, bestZ);
        lastHit = hit;
        return true;
    }

    static bool IsUI(GameObject go) {
        if (go.GetComponent<UIWidget>() != null) return true;
        for (Transform t = go.transform; t != null; t = t.parent) {
            if (t.GetComponent<UIPanel>() != null) return true;
        }
        return false;
    }
}

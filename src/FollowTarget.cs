using UnityEngine;

/// <summary>
/// Keeps a HUD object over a point of a body on screen, and removes itself when the body is gone.
/// </summary>
public class FollowTarget : MonoBehaviour {

    // Where the HP bar and the damage text are put.
    public Transform grid;

    protected Transform target;

    public void Init(Transform target) {
        this.target = target;
        LateUpdate();
    }

    void LateUpdate() {
        if (target == null) {
            Destroy(gameObject);
            return;
        }
        Vector3 pos = Camera.main.WorldToScreenPoint(target.position);
        pos.z = 0;
        transform.position = pos;
    }
}

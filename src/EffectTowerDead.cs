using UnityEngine;

/// <summary>
/// Added by a dying tower: sinks it into the ground in the two seconds before it is removed.
/// </summary>
public class EffectTowerDead : MonoBehaviour {

    // Units per second.
    protected float sinkSpeed = 1f;

    void Update() {
        transform.position -= Vector3.up * (sinkSpeed * Time.deltaTime);
    }
}

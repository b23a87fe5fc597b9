// Stand-in for NGUI's SpinWithMouse example script (NGUI 2.x), for running the game's scripts without Unity.
using UnityEngine;

public class SpinWithMouse : MonoBehaviour {
    public Transform target;
    public float speed = 1f;

    // Turns the target (or this object) about the vertical axis by the horizontal drag.
    void OnDrag(Vector2 delta) {
        Transform t = target != null ? target : transform;
        t.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * t.localRotation;
    }
}

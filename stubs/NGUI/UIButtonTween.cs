// Stand-in for NGUI's UIButtonTween (NGUI 2.x), for running the game's scripts without Unity.
using UnityEngine;

public class UIButtonTween : MonoBehaviour {
    public GameObject tweenTarget;

    // No animation: playing forward shows the target at once, playing back hides it.
    public void Play(bool forward) {
        GameObject go = tweenTarget == null ? gameObject : tweenTarget;
        go.SetActive(forward);
    }
}

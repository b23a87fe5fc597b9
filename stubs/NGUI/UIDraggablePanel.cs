// Stand-in for NGUI's UIDraggablePanel (NGUI 2.x), for running the game's scripts without Unity.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour {
    // Which axes a drag moves (1 moves, 0 holds).
    public Vector3 scale = Vector3.one;

    // Moves the panel by the drag and its clip the other way, so the window stays put and the contents scroll.
    public void Drag(Vector2 delta) {
        Vector3 move = new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
        transform.localPosition += move;
        UIPanel panel = GetComponent<UIPanel>();
        Vector4 clip = panel.clipRange;
        panel.clipRange = new Vector4(clip.x - move.x, clip.y - move.y, clip.z, clip.w);
    }
}

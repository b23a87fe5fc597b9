// Stand-in for NGUI's drag-object script (UIDragObject in NGUI 2.x), for running the game's scripts without Unity.
using UnityEngine;

public class DragObject : MonoBehaviour {
    // The object being dragged.
    public Transform target;
}

// Stand-in for NGUI's UIPanel (NGUI 2.x), for running the game's scripts without Unity.
using UnityEngine;

public class UIPanel : MonoBehaviour {
    // Clipping rectangle: centre x, y and size z, w.
    public Vector4 clipRange { get; set; }
}

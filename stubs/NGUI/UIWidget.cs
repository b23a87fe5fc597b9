// Stand-in for NGUI's UIWidget (NGUI 2.x), for running the game's scripts without Unity.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour {
    public Color color { get; set; } = Color.white;

    // Size in local units; the transform's scale turns it into pixels.
    public virtual Vector2 relativeSize {
        get { return new Vector2(1f, 1f); }
    }

    // Nothing to snap to without an atlas or font.
    public virtual void MakePixelPerfect() {
    }
}

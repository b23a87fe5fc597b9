/*
 * Scrolls the list by vertical drag; each delta is clamped to ±0.03, scaled by ten, and scroll
 * never drops below zero.
 */
using UnityEngine;

public class DragTextList : UITextList {
    void OnDrag(Vector2 v)
    {
        float val = -Mathf.Clamp(v.y, -0.03f, 0.03f);
        val *= style == Style.Chat ? 10f : -10f;    
        mScroll = Mathf.Max(0f, mScroll + val);
        UpdateVisibleText();
    }
}

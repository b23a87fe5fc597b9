// Stand-in for NGUI's UIFilledSprite (NGUI 2.x), for running the game's scripts without Unity.
using UnityEngine;

public class UIFilledSprite : UISprite {
    float mFillAmount = 1f;

    // Kept within 0..1 as NGUI does.
    public float fillAmount {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

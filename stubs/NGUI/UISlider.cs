// Stand-in for NGUI's UISlider (NGUI 2.x), for running the game's scripts without Unity.
using UnityEngine;

public class UISlider : MonoBehaviour {
    float mValue = 1f;

    // Kept within 0..1 as NGUI does.
    public float sliderValue {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}

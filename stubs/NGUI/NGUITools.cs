// Stand-in for NGUI's NGUITools (NGUI 2.x), for running the game's scripts without Unity.
using UnityEngine;

public static class NGUITools {
    static AudioSource mSource;

    // Plays the clip on a shared audio source (the engine stand-in makes no sound).
    public static AudioSource PlaySound(AudioClip clip) {
        if (clip == null) return null;
        if (mSource == null) {
            GameObject go = new GameObject("NGUI Sound");
            Object.DontDestroyOnLoad(go);
            mSource = go.AddComponent<AudioSource>();
        }
        mSource.clip = clip;
        mSource.Play();
        return mSource;
    }

    // Reads a colour written as six hex digits (RRGGBB) starting at offset.
    public static Color ParseColor(string text, int offset) {
        int r = System.Convert.ToInt32(text.Substring(offset, 2), 16);
        int g = System.Convert.ToInt32(text.Substring(offset + 2, 2), 16);
        int b = System.Convert.ToInt32(text.Substring(offset + 4, 2), 16);
        return new Color(r / 255f, g / 255f, b / 255f);
    }

    // Gives the object a trigger box the size of its widget, centred on it.
    public static BoxCollider AddWidgetCollider(GameObject go) {
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null) box = go.AddComponent<BoxCollider>();
        Vector2 size = go.GetComponent<UIWidget>().relativeSize;
        box.isTrigger = true;
        box.center = Vector3.zero;
        box.size = new Vector3(size.x, size.y, 0f);
        return box;
    }
}

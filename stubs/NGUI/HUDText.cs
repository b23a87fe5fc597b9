// Stand-in for HUDText of NGUI's "HUD Text" add-on, for running the game's scripts without Unity.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour {
    // Seconds after its stay time that an entry has faded away.
    const float fadeEnd = 3f;

    // What is shown now, newest last.
    public List<string> texts = new List<string>();
    List<float> ends = new List<float>();

    // Numbers show signed and rounded ("-12", "+5"); anything else as its text.
    public void Add(object obj, Color c, float stayDuration) {
        string text = obj.ToString();
        if (obj is float || obj is int) {
            float val = System.Convert.ToSingle(obj);
            text = (val < 0f ? "-" : "+") + Mathf.RoundToInt(Mathf.Abs(val));
        }
        texts.Add(text);
        ends.Add(Time.time + stayDuration);
    }

    void Update() {
        for (int i = texts.Count - 1; i >= 0; i--) {
            if (Time.time - ends[i] >= fadeEnd) {
                texts.RemoveAt(i);
                ends.RemoveAt(i);
            }
        }
    }
}

// Stand-in for NGUI's UILocalize (NGUI 2.x), for running the game's scripts without Unity.
using UnityEngine;

public class UILocalize : MonoBehaviour {
    public string key;

    bool mStarted;

    void Start() {
        mStarted = true;
        OnLocalize();
    }

    void OnEnable() {
        if (mStarted) OnLocalize();
    }

    // Shows the text for the key in this object's label.
    void OnLocalize() {
        if (!string.IsNullOrEmpty(key)) GetComponent<UILabel>().text = Localization.instance.Get(key);
    }
}

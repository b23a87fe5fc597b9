// Stand-in for NGUI's TypewriterEffect example script (NGUI 2.x), for running the game's scripts without Unity.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour {
    public int charsPerSecond = 40;

    UILabel mLabel;
    string mText;
    float mTime;

    void Start() {
        mLabel = GetComponent<UILabel>();
        mText = mLabel.text;
        mLabel.text = "";
    }

    // Reveals the label's text a character at a time, then removes itself.
    void Update() {
        mTime += Time.deltaTime;
        int count = Mathf.Min(mText.Length, Mathf.FloorToInt(mTime * charsPerSecond));
        mLabel.text = mText.Substring(0, count);
        if (count == mText.Length) Destroy(this);
    }
}

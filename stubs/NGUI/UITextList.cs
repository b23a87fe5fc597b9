// Stand-in for NGUI's UITextList (NGUI 2.x), for running the game's scripts without Unity.
using UnityEngine;

public class UITextList : MonoBehaviour {
    public enum Style {
        Text,
        Chat,
    }

    public Style style = Style.Text;
    public UILabel textLabel;

    // Lines shown at once.
    const int maxLines = 5;

    protected float mScroll;
    string[] mLines;

    // The lines to scroll through are the label's text when the list starts.
    void Start() {
        mLines = textLabel.text.Split('\n');
        UpdateVisibleText();
    }

    // Shows maxLines lines, mScroll lines away from the top (Text) or from the bottom (Chat).
    protected void UpdateVisibleText() {
        int extra = Mathf.Max(0, mLines.Length - maxLines);
        int offset = Mathf.Min(Mathf.RoundToInt(mScroll), extra);
        int start = style == Style.Chat ? extra - offset : offset;
        textLabel.text = string.Join("\n", mLines, start, Mathf.Min(maxLines, mLines.Length));
    }
}

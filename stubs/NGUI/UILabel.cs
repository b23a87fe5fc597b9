// Stand-in for NGUI's UILabel (NGUI 2.x), for running the game's scripts without Unity.
using UnityEngine;

public class UILabel : UIWidget {
    // Average glyph width as a part of the font size (the label's scale).
    const float charWidth = 0.5f;

    public string text { get; set; } = "";

    // Wrap width in pixels; 0 means no wrapping.
    public int lineWidth { get; set; }

    // Estimated text size in font-size units: width of the longest line, number of lines.
    public override Vector2 relativeSize {
        get {
            float maxChars = lineWidth > 0 ? lineWidth / (charWidth * transform.localScale.x) : float.MaxValue;
            float width = 0f;
            int lines = 0;
            foreach (string line in text.Split('\n')) {
                width = Mathf.Max(width, Mathf.Min(line.Length, maxChars));
                lines += Mathf.Max(1, Mathf.CeilToInt(line.Length / maxChars));
            }
            return new Vector2(width * charWidth, lines);
        }
    }
}

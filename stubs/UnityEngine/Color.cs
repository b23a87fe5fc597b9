// Stand-in for the Unity engine's Color (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    /// <summary>
    /// Four float channels and four preset colours; Unity's Color also has operators, Lerp and more
    /// presets.
    /// </summary>
    public struct Color {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public Color(float r, float g, float b) : this(r, g, b, 1f) {
        }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color yellow { get { return new Color(1, 0.9215686f, 0.01568628f); } }
        public static Color white { get { return new Color(1, 1, 1); } }

        public override string ToString() {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }
}

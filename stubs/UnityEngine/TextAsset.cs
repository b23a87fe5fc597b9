// Stand-in for the Unity engine's TextAsset (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public class TextAsset : Object {
        readonly string mText;

        internal TextAsset(string name, string text) {
            objName = name;
            mText = text;
        }

        public string text {
            get { return mText; }
        }
    }
}

// Stand-in for the Unity engine's Resources (UnityEngine), for running the game's scripts without Unity.
// Text assets from the Resources folder beside the program.
using System.IO;

namespace UnityEngine {
    public static class Resources {
        static readonly string[] extensions = { ".txt", ".json", ".bytes" };

        // A TextAsset from Resources/<path>.txt|.json|.bytes, or null when there is none.
        public static Object Load(string path) {
            foreach (string ext in extensions) {
                string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ext);
                if (File.Exists(file)) return new TextAsset(Path.GetFileName(path), File.ReadAllText(file));
            }
            return null;
        }
    }
}

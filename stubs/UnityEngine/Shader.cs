// Stand-in for the Unity engine's Shader (UnityEngine), for running the game's scripts without Unity: a name.
using System.Collections.Generic;

namespace UnityEngine {
    public class Shader : Object {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        public static Shader Find(string name) {
            Shader s;
            if (!shaders.TryGetValue(name, out s)) {
                s = new Shader();
                s.objName = name;
                shaders[name] = s;
            }
            return s;
        }
    }
}

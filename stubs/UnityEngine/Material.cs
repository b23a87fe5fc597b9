// Stand-in for the Unity engine's Material (UnityEngine), for running the game's scripts without Unity.
// Keeps its shader and property values.
using System.Collections.Generic;

namespace UnityEngine {
    public class Material : Object {
        public Shader shader;
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        // The renderer this material was instanced for by Renderer.material.
        internal Renderer owner;

        public Material(Shader shader) {
            this.shader = shader;
            objName = shader.name;
        }

        internal Material(Material source) {
            objName = source.objName;
            shader = source.shader;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
        }

        public void SetColor(string propertyName, Color color) {
            colors[propertyName] = color;
        }

        public void SetFloat(string propertyName, float value) {
            floats[propertyName] = value;
        }
    }
}

// Stand-in for the Unity engine's Renderer (UnityEngine), for running the game's scripts without Unity: draws nothing.
namespace UnityEngine {
    public class Renderer : Component {
        public bool enabled = true;
        public Material sharedMaterial;

        // The renderer's own copy of its material, made on first use, as in Unity.
        public Material material {
            get {
                if (sharedMaterial != null && sharedMaterial.owner != this) {
                    sharedMaterial = new Material(sharedMaterial);
                    sharedMaterial.owner = this;
                }
                return sharedMaterial;
            }
            set { sharedMaterial = value; }
        }
    }
}

// Stand-in for the Unity engine's LineRenderer (UnityEngine), for running the game's scripts without Unity: keeps its points.
namespace UnityEngine {
    public class LineRenderer : Renderer {
        Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) {
            positions[index] = position;
        }
    }
}

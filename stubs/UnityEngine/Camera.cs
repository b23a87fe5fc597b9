// Stand-in for the Unity engine's Camera (UnityEngine), for running the game's scripts without Unity.
// A camera looking straight down, screen point (x, y) over world point (x, 0, y).
namespace UnityEngine {
    public class Camera : Behaviour {
        public bool orthographic;
        public float nearClipPlane = 0.3f;

        // The first enabled camera tagged "MainCamera", else the first enabled camera made.
        public static Camera main {
            get {
                Camera first = null;
                foreach (GameObject go in Engine.objects) {
                    if (!go.activeInHierarchy) continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c == null || !c.enabled) continue;
                    if (go.tag == "MainCamera") return c;
                    if (first == null) first = c;
                }
                return first;
            }
        }

        public Ray ScreenPointToRay(Vector3 position) {
            return new Ray(new Vector3(position.x, transform.position.y, position.y), new Vector3(0, -1, 0));
        }

        // z is the distance below the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position) {
            return new Vector3(position.x, transform.position.y - position.z, position.y);
        }

        public Vector3 WorldToScreenPoint(Vector3 position) {
            return new Vector3(position.x, position.z, transform.position.y - position.y);
        }
    }
}

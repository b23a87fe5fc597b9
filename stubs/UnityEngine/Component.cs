// Stand-in for the Unity engine's Component (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public class Component : Object {
        internal GameObject hostObject;
        internal bool awoken;
        internal bool started;
        // OnEnable has been delivered and OnDisable has not.
        internal bool live;

        public GameObject gameObject {
            get { return hostObject; }
        }

        public Transform transform {
            get { return hostObject.transform; }
        }

        public AudioSource audio {
            get { return GetComponent<AudioSource>(); }
        }

        public Collider collider {
            get { return GetComponent<Collider>(); }
        }

        public Rigidbody rigidbody {
            get { return GetComponent<Rigidbody>(); }
        }

        public Renderer renderer {
            get { return GetComponent<Renderer>(); }
        }

        public Animation animation {
            get { return GetComponent<Animation>(); }
        }

        public T GetComponent<T>() where T : Component {
            return hostObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : Component {
            return hostObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : Component {
            return hostObject.GetComponentsInChildren<T>();
        }

        public void SendMessage(string methodName) {
            hostObject.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value) {
            hostObject.SendMessage(methodName, value);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options) {
            hostObject.SendMessage(methodName, value, options);
        }
    }
}

// Stand-in for the Unity engine's GameObject (UnityEngine), for running the game's scripts without Unity.
using System.Collections.Generic;

namespace UnityEngine {
    public sealed class GameObject : Object {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool isPrefab;
        internal bool kept;
        readonly Transform mTransform;

        /// <summary>
        /// Any int is stored here, while Unity's layer setter rejects values outside 0 to 31 and
        /// logs an error.
        /// </summary>
        public int layer;
        /// <summary>
        /// Any string is accepted here, while Unity throws when the assigned tag is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name) {
            objName = name;
            mTransform = (Transform)AddComponentRaw(typeof(Transform));
            Engine.objects.Add(this);
        }

        public Transform transform {
            get { return mTransform; }
        }

        public GameObject gameObject {
            get { return this; }
        }

        public bool activeSelf {
            get { return active; }
        }

        public bool activeInHierarchy {
            get {
                for (Transform t = mTransform; t != null; t = t.parentT)
                    if (!t.hostObject.active) return false;
                return true;
            }
        }

        public void SetActive(bool value) {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            Engine.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        // Adds what [RequireComponent] asks for first, as Unity does.
        public Component AddComponent(System.Type componentType) {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            Component c = AddComponentRaw(componentType);
            Engine.Activate(this);
            return c;
        }

        internal Component AddComponentRaw(System.Type type) {
            Component c = (Component)System.Activator.CreateInstance(type, true);
            c.hostObject = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(System.Type type) {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() where T : Component {
            return (T)GetComponent(typeof(T));
        }

        public T[] GetComponents<T>() where T : Component {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T) found.Add((T)c);
            return found.ToArray();
        }

        // Depth first over this object and its active children.
        public T GetComponentInChildren<T>() where T : Component {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public T[] GetComponentsInChildren<T>() where T : Component {
            List<T> found = new List<T>();
            if (activeInHierarchy) Collect(this, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found) where T : Component {
            foreach (Component c in go.components)
                if (c is T) found.Add((T)c);
            foreach (Transform child in go.mTransform.children)
                if (child.hostObject.active) Collect(child.hostObject, found);
        }

        public void SendMessage(string methodName) {
            Engine.Send(this, methodName, false, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value) {
            Engine.Send(this, methodName, true, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options) {
            Engine.Send(this, methodName, true, value, options);
        }
    }
}

// Stand-in for the Unity engine's Object (UnityEngine), for running the game's scripts without Unity.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
    public class Object {
        internal string objName = "";
        internal bool destroyed;

        static readonly Dictionary<System.Type, FieldInfo[]> fieldCache = new Dictionary<System.Type, FieldInfo[]>();

        public string name {
            get {
                Component c = this as Component;
                return c != null ? c.gameObject.objName : objName;
            }
            set {
                Component c = this as Component;
                if (c != null) c.gameObject.objName = value;
                else objName = value;
            }
        }

        // Unity's rules: a destroyed object is false and equals null.
        public static implicit operator bool(Object exists) {
            return (object)exists != null && !exists.destroyed;
        }

        public static bool operator ==(Object x, Object y) {
            bool xNull = (object)x == null, yNull = (object)y == null;
            if (xNull && yNull) return true;
            if (yNull) return x.destroyed;
            if (xNull) return y.destroyed;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) {
            return !(x == y);
        }

        public override bool Equals(object other) {
            Object o = other as Object;
            if ((object)o == null && other != null) return false;
            return this == o;
        }

        public override int GetHashCode() {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString() {
            return name + " (" + GetType().FullName + ")";
        }

        public static void Destroy(Object obj) {
            Destroy(obj, 0f);
        }

        // At the end of the frame, or t seconds of game time later.
        public static void Destroy(Object obj, float t) {
            if (obj) Engine.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj) {
            if (obj) Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.kept = true;
        }

        public static Object Instantiate(Object original) {
            Transform t = (original as GameObject ?? ((Component)original).gameObject).transform;
            return Clone(original, t.position, t.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            return Clone(original, position, rotation);
        }

        public static Object FindObjectOfType(System.Type type) {
            foreach (GameObject go in Engine.objects) {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        // Deep-clones the GameObject hierarchy of original; references into the hierarchy are re-pointed
        // at the clones. The clones wake (Awake/OnEnable) once they are complete.
        static Object Clone(Object original, Vector3 position, Quaternion rotation) {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject root;
            Engine.hold++;
            try {
                root = CloneTree(src, null, map, sources);
                root.objName = src.objName + "(Clone)";
                foreach (Component c in sources) CopyFields(c, (Component)map[c], map);
                root.transform.position = position;
                root.transform.rotation = rotation;
            } finally {
                Engine.hold--;
            }
            if (Engine.hold == 0) Engine.Activate(root);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<object, object> map, List<Component> sources) {
            GameObject go = new GameObject(src.objName);
            go.layer = src.layer;
            go.tag = src.tag;
            go.active = src.active;
            map[src] = go;
            map[src.transform] = go.transform;
            Transform t = go.transform, s = src.transform;
            if (parent != null) t.SetParentRaw(parent.transform);
            t.localPosition = s.localPosition;
            t.localRotation = s.localRotation;
            t.localScale = s.localScale;
            foreach (Component c in src.components) {
                if (c is Transform) continue;
                map[c] = go.AddComponentRaw(c.GetType());
                sources.Add(c);
            }
            foreach (Transform child in s.children) CloneTree(child.gameObject, go, map, sources);
            return go;
        }

        static void CopyFields(Component src, Component dst, Dictionary<object, object> map) {
            for (System.Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
                foreach (FieldInfo f in Fields(t)) {
                    if (typeof(System.Delegate).IsAssignableFrom(f.FieldType)) continue;
                    // Every instance field is copied here, including private and [NonSerialized]
                    // ones. Unity's Instantiate copies only serialized fields and leaves the
                    // others at the values the clone's constructor and field initializers give.
                    f.SetValue(dst, CloneValue(f.GetValue(src), map));
                }
            }
            Behaviour b = src as Behaviour;
            if (b != null) ((Behaviour)dst).enabledField = b.enabledField;
        }

        static FieldInfo[] Fields(System.Type t) {
            FieldInfo[] fields;
            if (!fieldCache.TryGetValue(t, out fields)) {
                fields = t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                fieldCache[t] = fields;
            }
            return fields;
        }

        // Objects inside the clone map to their clones; arrays, lists and [Serializable] classes are
        // copied (as Unity's serialisation would); anything else is kept as it is.
        static object CloneValue(object v, Dictionary<object, object> map) {
            if (v == null) return null;
            object mapped;
            if (map.TryGetValue(v, out mapped)) return mapped;
            if (v is Object) return v;
            System.Type t = v.GetType();
            if (t.IsArray) {
                System.Array a = (System.Array)v;
                System.Array copy = System.Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CloneValue(a.GetValue(i), map), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
                IList list = (IList)v;
                IList copy = (IList)System.Activator.CreateInstance(t, list.Count);
                foreach (object e in list) copy.Add(CloneValue(e, map));
                return copy;
            }
            if (t.IsClass && t.IsDefined(typeof(System.SerializableAttribute), false) && t.Assembly != typeof(object).Assembly) {
                object copy = RuntimeHelpers.GetUninitializedObject(t);
                // The copy is registered before its fields are filled, so an instance that is
                // shared or cyclic in the source stays shared in the clone. Unity serialises such
                // classes inline, so two fields that point to one instance end up holding two
                // separate copies.
                map[v] = copy;
                for (System.Type k = t; k != null && k != typeof(object); k = k.BaseType)
                    foreach (FieldInfo f in Fields(k)) f.SetValue(copy, CloneValue(f.GetValue(v), map));
                return copy;
            }
            // A Dictionary or other unserialisable object ends up shared between source and clone
            // here, whereas Unity does not copy such a field at all.
            return v;
        }
    }
}

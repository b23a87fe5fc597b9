// Stand-in for the Unity engine's player loop and scene manager (UnityEngine): the host's entry to run the game's scripts without Unity.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        // Real time of one frame; game time per frame is this times Time.timeScale.
        public static float frameTime = 0.02f;

        internal const float fixedStep = 0.02f;
        // Tolerance for timers, so float delays meet the frame clock.
        const double Eps = 1e-4;

        // Scene objects in creation order (prefabs are kept out).
        internal static List<GameObject> objects = new List<GameObject>();
        // While above zero, Awake/OnEnable are held back (scene build, cloning).
        internal static int hold;

        static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        static string pendingLoad;
        static bool inFrame;
        static double fixedTime;
        static List<Invocation> invokes = new List<Invocation>();
        static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<System.Type, Dictionary<string, MethodInfo[]>> methods = new Dictionary<System.Type, Dictionary<string, MethodInfo[]>>();

        class Invocation {
            public MonoBehaviour target;
            public string name;
            public double due;
            public float rate;
            public bool cancelled;
        }

        public static string loadedLevelName { get; private set; } = "";

        public static IEnumerable<GameObject> SceneObjects {
            get { return objects.ToArray(); }
        }

        public static void RegisterScene(string name, System.Action build) {
            scenes[name] = build;
        }

        // At the end of the current frame, or at once when no frame runs.
        public static void LoadScene(string name) {
            if (inFrame) pendingLoad = name;
            else DoLoad(name);
        }

        static void DoLoad(string name) {
            System.Action build;
            if (!scenes.TryGetValue(name, out build)) {
                Debug.LogError("Level '" + name + "' couldn't be loaded");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parentT == null && !go.kept && !go.destroyed) DestroyNow(go);
            loadedLevelName = name;
            hold++;
            try {
                build();
            } finally {
                hold--;
            }
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parentT == null) Activate(go);
        }

        // Takes root and its hierarchy out of the scene: an asset for Instantiate.
        public static GameObject Prefab(GameObject root) {
            root.isPrefab = true;
            objects.Remove(root);
            foreach (Transform child in root.transform.children) Prefab(child.gameObject);
            return root;
        }

        public static GameObject Find(string name) {
            // Compares the whole name only; Unity's GameObject.Find also takes a path with '/'
            // separators, which finds nothing here unless an object carries that exact name.
            foreach (GameObject go in objects)
                if (go.objName == name && go.activeInHierarchy) return go;
            return null;
        }

        public static void SendToAll(string message, object arg = null) {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed) Send(go, message, arg != null, arg, SendMessageOptions.DontRequireReceiver);
        }

        public static void Run(float seconds) {
            int frames = (int)System.Math.Ceiling(seconds / frameTime - 1e-3);
            for (int i = 0; i < frames; i++) Step();
        }

        public static void Step() {
            inFrame = true;
            double dt = System.Math.Round((double)frameTime * Time.timeScale, 6);
            Time.Advance(dt, frameTime);
            Input.NextFrame();
            Each("Start");
            fixedTime += dt;
            while (fixedTime >= fixedStep - Eps) {
                fixedTime -= fixedStep;
                Time.deltaTime = fixedStep;
                Each("FixedUpdate");
                foreach (GameObject go in objects.ToArray()) {
                    Rigidbody rb = go.GetComponent<Rigidbody>();
                    if (rb != null && go.activeInHierarchy) rb.Move(fixedStep);
                }
            }
            Time.deltaTime = (float)dt;
            foreach (GameObject go in objects.ToArray()) {
                if (!go.activeInHierarchy) continue;
                NavMeshAgent agent = go.GetComponent<NavMeshAgent>();
                if (agent != null && agent.enabled) agent.Move((float)dt);
            }
            Each("Update");
            RunInvokes();
            foreach (GameObject go in objects.ToArray()) {
                Animation anim = go.GetComponent<Animation>();
                if (anim != null && anim.enabled && go.activeInHierarchy) anim.Advance((float)dt);
            }
            Each("LateUpdate");
            // OnGUI is sent once per frame here, whereas Unity calls it at least twice a frame,
            // once for each GUI event such as layout and repaint.
            Each("OnGUI");
            RunDestroys();
            inFrame = false;
            if (pendingLoad != null) {
                string name = pendingLoad;
                pendingLoad = null;
                DoLoad(name);
            }
        }

        // Destroys everything, kept objects too, and sets the clock back; the scene registry stays.
        public static void Reset() {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parentT == null && !go.destroyed) DestroyNow(go);
            objects.Clear();
            invokes.Clear();
            destroys.Clear();
            pendingLoad = null;
            inFrame = false;
            hold = 0;
            fixedTime = 0;
            loadedLevelName = "";
            Time.Reset();
            Input.Reset();
            GUI.Reset();
        }

        // Runs a message on every live behaviour ("Start" only on those not started yet).
        static void Each(string message) {
            bool start = message == "Start";
            foreach (GameObject go in objects.ToArray()) {
                if (go.destroyed || !go.active) continue;
                foreach (Component c in go.components.ToArray()) {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b == null || !b.live || b.destroyed || b.started != !start) continue;
                    if (start) b.started = true;
                    Call(b, message);
                }
            }
        }

        // Awake, then OnEnable, to each component of go and its children not woken yet.
        internal static void Activate(GameObject go) {
            if (hold > 0 || go.isPrefab || go.destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) {
                if (c.destroyed) continue;
                MonoBehaviour b = c as MonoBehaviour;
                if (!c.awoken) {
                    c.awoken = true;
                    if (b != null) Call(b, "Awake");
                }
                if (b != null && b.enabledField && !b.live && !b.destroyed && go.activeInHierarchy) {
                    b.live = true;
                    Call(b, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) Activate(child.hostObject);
        }

        static void Deactivate(GameObject go) {
            foreach (Component c in go.components.ToArray()) {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && b.live) {
                    b.live = false;
                    Call(b, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) Deactivate(child.hostObject);
        }

        internal static void ActiveChanged(GameObject go, bool wasActive) {
            bool now = go.activeInHierarchy;
            if (now == wasActive || go.isPrefab) return;
            if (now) Activate(go);
            else Deactivate(go);
        }

        internal static void EnabledChanged(Behaviour b) {
            MonoBehaviour m = b as MonoBehaviour;
            if (m == null || !m.awoken || m.destroyed || !m.hostObject.activeInHierarchy) return;
            if (m.enabledField && !m.live) {
                m.live = true;
                Call(m, "OnEnable");
            } else if (!m.enabledField && m.live) {
                m.live = false;
                Call(m, "OnDisable");
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay) {
            // Between frames (a host's click) the end of the frame has already come.
            if (!inFrame && delay <= 0f) { DestroyNow(obj); return; }
            destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + delay));
        }

        static void RunDestroys() {
            List<KeyValuePair<Object, double>> list = destroys;
            destroys = new List<KeyValuePair<Object, double>>();
            foreach (KeyValuePair<Object, double> d in list) {
                if (d.Value <= Time.now + Eps) DestroyNow(d.Key);
                else destroys.Add(d);
            }
        }

        internal static void DestroyNow(Object obj) {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null) {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.hostObject);
                Deactivate(go);
                foreach (Component c in go.components.ToArray()) {
                    if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy");
                    c.destroyed = true;
                }
                go.components.Clear();
                go.destroyed = true;
                go.transform.SetParentRaw(null);
                objects.Remove(go);
            } else if (comp != null) {
                // Destroying a Transform is silently ignored here; Unity refuses it as well but
                // logs an error.
                if (comp is Transform) return;
                MonoBehaviour b = comp as MonoBehaviour;
                if (b != null && b.live) {
                    b.live = false;
                    Call(b, "OnDisable");
                }
                if (b != null && b.awoken) Call(b, "OnDestroy");
                comp.destroyed = true;
                comp.hostObject.components.Remove(comp);
            } else {
                obj.destroyed = true;
            }
        }

        internal static void AddInvoke(MonoBehaviour target, string name, float time, float rate) {
            invokes.Add(new Invocation { target = target, name = name, due = Time.now + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour target, string name) {
            foreach (Invocation inv in invokes)
                if (inv.target == target && inv.name == name) inv.cancelled = true;
            invokes.RemoveAll(inv => inv.cancelled);
        }

        static void RunInvokes() {
            foreach (Invocation inv in invokes.ToArray()) {
                while (!inv.cancelled && !inv.target.destroyed && inv.due <= Time.now + Eps) {
                    if (inv.rate < 0) inv.cancelled = true;
                    else inv.due += inv.rate > 0 ? inv.rate : Time.deltaTime;
                    if (!Call(inv.target, inv.name))
                        Debug.LogError("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.name + " couldn't be called.");
                }
            }
            invokes.RemoveAll(inv => inv.cancelled || inv.target.destroyed);
        }

        internal static void Send(GameObject go, string name, bool hasArg, object arg, SendMessageOptions options) {
            if (go.isPrefab || !go.activeInHierarchy) return;
            bool received = false;
            foreach (Component c in go.components.ToArray()) {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                if (hasArg ? Call(c, name, arg) : Call(c, name)) received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // The parameterless method of that name, found on the most-derived type declaring one.
        internal static bool Call(Component c, string name) {
            foreach (MethodInfo m in Lookup(c.GetType(), name, false)) {
                Run(m, c, null);
                return true;
            }
            return false;
        }

        // With one argument: a method taking it, else a parameterless one, as Unity's SendMessage.
        internal static bool Call(Component c, string name, object arg) {
            MethodInfo none = null;
            foreach (MethodInfo m in Lookup(c.GetType(), name, true)) {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0) {
                    if (none == null) none = m;
                } else if (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)) {
                    Run(m, c, new object[] { arg });
                    return true;
                }
            }
            if (none == null) return false;
            Run(none, c, null);
            return true;
        }

        static void Run(MethodInfo m, object target, object[] args) {
            try {
                m.Invoke(target, args);
            } catch (TargetInvocationException e) {
                // Like Unity, an exception in a script is logged and the frame goes on.
                Debug.LogError(e.InnerException);
            }
        }

        // Walks up from the runtime type (below MonoBehaviour); the first type declaring a usable
        // method of that name wins.
        static MethodInfo[] Lookup(System.Type type, string name, bool withArg) {
            Dictionary<string, MethodInfo[]> byName;
            if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo[]>();
            string key = withArg ? name + "/1" : name;
            MethodInfo[] found;
            if (byName.TryGetValue(key, out found)) return found;
            found = new MethodInfo[0];
            for (System.Type t = type; t != typeof(MonoBehaviour) && typeof(MonoBehaviour).IsAssignableFrom(t); t = t.BaseType) {
                List<MethodInfo> here = new List<MethodInfo>();
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == 0 || (withArg && n == 1)) here.Add(m);
                }
                if (here.Count > 0) {
                    found = here.ToArray();
                    break;
                }
            }
            byName[key] = found;
            return found;
        }
    }
}

// Stand-in for the Unity engine's Transform (UnityEngine), for running the game's scripts without Unity.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public class Transform : Component, IEnumerable {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        Vector3 lPos;
        Quaternion lRot = Quaternion.identity;
        Vector3 lScale = Vector3.one;

        public Vector3 localPosition {
            get { return lPos; }
            set { lPos = value; }
        }

        public Quaternion localRotation {
            get { return lRot; }
            set { lRot = value; }
        }

        public Vector3 localScale {
            get { return lScale; }
            set { lScale = value; }
        }

        public Vector3 position {
            get { return parentT == null ? lPos : parentT.TransformPoint(lPos); }
            set { lPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation {
            get { return parentT == null ? lRot : parentT.rotation * lRot; }
            set { lRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        /// <summary>
        /// This is read-only here, while Unity's eulerAngles also has a setter that sets the world
        /// rotation.
        /// </summary>
        public Vector3 eulerAngles {
            get { return rotation.eulerAngles; }
        }

        public Vector3 localEulerAngles {
            get { return lRot.eulerAngles; }
            set { lRot = Quaternion.Euler(value); }
        }

        public Vector3 forward {
            get { return rotation * Vector3.forward; }
        }

        // Scale in world space (rotation skew ignored).
        internal Vector3 lossyScale {
            get { return parentT == null ? lScale : Vector3.Scale(parentT.lossyScale, lScale); }
        }

        // Re-parenting keeps the world position, rotation and scale, as Unity does.
        public Transform parent {
            get { return parentT; }
            set {
                Vector3 p = position;
                Quaternion r = rotation;
                Vector3 s = lossyScale;
                bool was = hostObject.activeInHierarchy;
                SetParentRaw(value);
                position = p;
                rotation = r;
                lScale = value == null ? s : Divide(s, value.lossyScale);
                Engine.ActiveChanged(hostObject, was);
            }
        }

        internal void SetParentRaw(Transform p) {
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
        }

        public Transform root {
            get {
                Transform t = this;
                while (t.parentT != null) t = t.parentT;
                return t;
            }
        }

        public int childCount {
            get { return children.Count; }
        }

        public Transform GetChild(int index) {
            return children[index];
        }

        // A child by name, or a path of names separated by '/'.
        public Transform Find(string name) {
            Transform t = this;
            foreach (string part in name.Split('/')) {
                Transform next = null;
                foreach (Transform c in t.children)
                    if (c.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        /// <summary>
        /// The loop walks a snapshot of the children here. Unity's enumerator reads the live child
        /// list by index, so re-parenting or destroying children during a foreach makes Unity skip
        /// some that this stub still visits.
        /// </summary>
        public IEnumerator GetEnumerator() {
            return children.ToArray().GetEnumerator();
        }

        public void LookAt(Vector3 worldPosition) {
            Vector3 dir = worldPosition - position;
            if (dir == Vector3.zero) return;
            rotation = Quaternion.LookRotation(dir);
        }

        internal Vector3 TransformPoint(Vector3 p) {
            Vector3 v = lRot * Vector3.Scale(lScale, p) + lPos;
            return parentT == null ? v : parentT.TransformPoint(v);
        }

        internal Vector3 InverseTransformPoint(Vector3 p) {
            Vector3 v = parentT == null ? p : parentT.InverseTransformPoint(p);
            return Divide(Quaternion.Inverse(lRot) * (v - lPos), lScale);
        }

        // Component-wise a / b; a zero scale gives 0.
        static Vector3 Divide(Vector3 a, Vector3 b) {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }
    }
}

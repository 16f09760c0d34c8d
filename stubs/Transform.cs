// Stand-in for Unity's Transform (parent/child hierarchy, position, rotation, scale), written for this project.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Vector3 lp = Vector3.zero, ls = Vector3.one;
        internal Quaternion lr = Quaternion.identity;
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Quaternion localRotation { get { return lr; } set { lr = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }
        internal Vector3 lossyScale { get { return parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls); } }

        public Vector3 position
        {
            get { return parentT == null ? lp : parentT.TransformPoint(lp); }
            set { lp = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? lr : parentT.rotation * lr; }
            set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        internal Vector3 InverseTransformPoint(Vector3 w)
        {
            Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (w - position);
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }
        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            bool was = gameObject.activeInHierarchy;
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                ls = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            World.ActiveMaybeChanged(gameObject, was);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        // A child by name, or a path of names ("a/b"); inactive children too.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public Transform FindChild(string n) { return Find(n); }

        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
    }
}

// Stand-in for Unity's Transform (parent/child hierarchy, position, rotation, scale), written for this project.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition { get; set; } = Vector3.zero;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        /// <summary>
        /// Internal here, while Unity exposes lossyScale as a public read-only property.
        /// </summary>
        internal Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        internal Vector3 InverseTransformPoint(Vector3 w)
        {
            Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (w - position);
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }
        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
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
                localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            World.ActiveMaybeChanged(gameObject, was);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        // A child by name, or a path of names ("a/b"); inactive children too.
        public Transform FindChild(string n)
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

        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
    }
}

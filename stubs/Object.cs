// Stand-in for Unity's objects, GameObject and components, written for this project (Unity cannot run here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed, dying;
        string _name = "";

        // A component's name is its GameObject's.
        public string name
        {
            get { return this is Component c ? (c.gameObject == null ? "" : c.gameObject.name) : _name; }
            set { if (!(this is Component c)) _name = value; else if (c.gameObject != null) c.gameObject.name = value; }
        }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }

        // As in Unity: a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null, bn = b is null;
            if (an && bn) return true;
            if (bn) return a.destroyed;
            if (an) return b.destroyed;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static T Instantiate<T>(T original) where T : Object { return (T)World.Clone(original, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)World.Clone(original, position, rotation); }

        public static void Destroy(Object obj, float t = 0f) { World.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            // Unity also accepts a GameObject here, but this stub casts the target to Component,
            // so passing a GameObject throws InvalidCastException.
            Transform t = ((Component)target).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.persistent = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in World.objects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                if (g is T found) return found;
                foreach (Component c in g.components)
                    if (!c.destroyed && c is T t) return t;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true, persistent, inert;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            World.objects.Add(this);
        }

        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return activeFlag; } }
        public bool activeInHierarchy
        {
            get { return activeFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeFlag == value) return;
            bool was = activeInHierarchy;
            activeFlag = value;
            World.ActiveMaybeChanged(this, was);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            c.seq = ++World.seq;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components) if (!c.destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            Attach(c);
            World.Added(c);
            return c;
        }

        // "A/B/C" walks from a root named A through active children; a plain name is any active object.
        public static GameObject Find(string name)
        {
            string[] parts = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            foreach (GameObject g in World.objects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy || g.name != parts[0]) continue;
                if (parts.Length == 1) return g;
                if (g.transform.parent != null) continue;
                Transform t = g.transform;
                for (int i = 1; i < parts.Length && t != null; i++)
                {
                    Transform next = null;
                    foreach (Transform c in t.children)
                        if (c.name == parts[i] && !c.gameObject.destroyed && c.gameObject.activeSelf) { next = c; break; }
                    t = next;
                }
                if (t != null) return t.gameObject;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal long seq;
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        /// <summary>
        /// This property is read-only in this stub, while Unity's Component.tag can also be set.
        /// </summary>
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        // Stand-in components (AudioSource) do their own Awake-time work here.
        internal virtual void StandInAwake() { }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain flag in this stub. Setting it calls no OnEnable or OnDisable, unlike
        /// Unity, which calls them when enabled changes.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, routine);
            World.coroutines.Add(co);
            co.Advance();
            return co;
        }

        public void StopCoroutine(Coroutine routine) { routine.done = true; }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in World.coroutines) if (co.owner == this) co.done = true;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        object waitFor;
        long readyFrame;
        double readyTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        internal bool Ready
        {
            get
            {
                if (waitFor is WaitForSeconds) return World.time >= readyTime - 1e-5;
                if (waitFor is AsyncOperation op) return op.isDone;
                // Every yielded value other than WaitForSeconds or AsyncOperation resumes on the
                // next frame, including null and a Coroutine. Unity waits for a yielded Coroutine
                // to finish.
                return World.frame >= readyFrame;
            }
        }

        internal void Advance()
        {
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { World.LogException(e, owner, "coroutine"); more = false; }
            if (!more) { done = true; return; }
            waitFor = routine.Current;
            readyFrame = World.frame + 1;
            if (waitFor is WaitForSeconds w) readyTime = World.time + w.seconds;
        }
    }

    public sealed class HideInInspector : Attribute { }
}

// Stand-in for Unity's scene, frame loop, messages, Instantiate/Destroy and Resources, written for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Audio;

namespace UnityEngine
{
    // The world the stand-in runs: every live object, held Awakes, coroutines, pending destroys and loads.
    internal static class World
    {
        /// <summary>
        /// Runs the frame loop over the registered objects: each Frame applies a pending scene
        /// load, calls Start, runs fixed steps of FixedUpdate and physics, then Update, coroutines
        /// and due destroys. Messages are found by reflection and cached per type and name. Awake
        /// is put off while a Hold is open, so a scene build or a clone wakes together on the
        /// matching Release. Instantiate copies the hierarchy and fields and points references into
        /// the copy.
        /// </summary>
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static List<Component> held = new List<Component>();
        internal static int holdDepth;
        internal static long seq, frame;
        internal static double time, fixedAccum;
        internal static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static int activeScene;
        internal static int? pendingLoad;
        internal static AsyncOperation pendingAsync;
        internal const float FrameTime = 1f / 60f;
        internal static double realTime { get { return frame * (double)FrameTime; } }

        // ---- messages: found by name on the class or its bases, any access, most derived first ----
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> cache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static MethodInfo Message(Type type, string name)
        {
            if (!cache.TryGetValue(type, out var byName)) cache[type] = byName = new Dictionary<string, MethodInfo>();
            if (byName.TryGetValue(name, out var found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Any))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) { found = m; break; }
            return byName[name] = found;
        }

        internal static object Send(Component c, string name, object arg = null)
        {
            if (!(c is MonoBehaviour) || c.destroyed) return null;
            MethodInfo m = Message(c.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { LogException(e.InnerException ?? e, c, name); return null; }
        }

        internal static void LogException(Exception e, Object where, string what)
        {
            Console.Error.WriteLine(e.ToString());
            Debug.LogError("Exception: " + e.GetType().Name + ": " + e.Message + " (" + where.GetType().Name + "." + what + ")");
        }

        // Every live, active MonoBehaviour in object then component order.
        internal static List<MonoBehaviour> Scripts()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is MonoBehaviour mb && !c.destroyed) list.Add(mb);
            return list;
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject.activeInHierarchy; }

        // ---- Awake / Start ----
        internal static void Hold() { holdDepth++; }
        internal static void Release()
        {
            if (--holdDepth > 0) return;
            var list = held;
            held = new List<Component>();
            foreach (Component c in list)
                if (!c.destroyed && !c.gameObject.inert && c.gameObject.activeInHierarchy) Awake(c);
        }

        internal static void Added(Component c)
        {
            if (c.gameObject.inert) return;
            if (holdDepth > 0) held.Add(c);
            else if (c.gameObject.activeInHierarchy) Awake(c);
        }

        internal static void Awake(Component c)
        {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            c.StandInAwake();
            // OnEnable is never sent here; Unity sends it right after Awake to an enabled script.
            Send(c, "Awake");
        }

        internal static void ActiveMaybeChanged(GameObject g, bool wasActive)
        {
            if (g.inert) return;
            bool now = g.activeInHierarchy;
            if (now && !wasActive)
            {
                var wake = new List<Component>();
                Collect(g.transform, wake);
                foreach (Component c in wake)
                {
                    if (holdDepth > 0) { if (!held.Contains(c)) held.Add(c); }
                    else if (c.gameObject.activeInHierarchy) Awake(c);
                }
            }
            else if (!now && wasActive)
                foreach (Coroutine co in coroutines)
                    if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.done = true;
        }

        static void Collect(Transform t, List<Component> into)
        {
            if (!t.gameObject.activeSelf) return;
            foreach (Component c in t.gameObject.components) if (!c.awoken && !c.destroyed) into.Add(c);
            foreach (Transform ch in t.children.ToArray()) Collect(ch, into);
        }

        internal static void Starts()
        {
            foreach (MonoBehaviour mb in Scripts())
            {
                if (!mb.awoken || mb.started || !mb.enabled || !Live(mb)) continue;
                mb.started = true;
                if (Send(mb, "Start") is IEnumerator routine) mb.StartCoroutine(routine);
            }
        }

        // ---- the frame ----
        internal static void Frame()
        {
            frame++;
            Input.BeginFrame();
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;

            DoPendingLoad();
            Starts();
            fixedAccum += Time.deltaTime;
            // Fixed steps here last 1/60 s, one frame, where Unity's default fixed timestep is
            // 0.02 s.
            while (fixedAccum >= FrameTime - 1e-6)
            {
                fixedAccum -= FrameTime;
                foreach (MonoBehaviour mb in Scripts())
                    if (mb.started && mb.enabled && Live(mb)) Send(mb, "FixedUpdate");
                Physics.Step(FrameTime);
            }
            Starts();
            foreach (MonoBehaviour mb in Scripts())
                if (mb.started && mb.enabled && Live(mb)) Send(mb, "Update");

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (!Live(co.owner)) { co.done = true; continue; }
                if (co.Ready) co.Advance();
            }
            coroutines.RemoveAll(co => co.done);

            var due = destroys.FindAll(d => d.Value <= time + 1e-5);
            destroys.RemoveAll(d => d.Value <= time + 1e-5);
            foreach (var d in due) DestroyNow(d.Key);
            Input.EndFrame();
        }

        // ---- scenes ----
        static void DoPendingLoad()
        {
            if (pendingAsync != null)
            {
                AsyncOperation op = pendingAsync;
                op.progress = 0.9f;
                if (op.allowSceneActivation)
                {
                    pendingAsync = null;
                    LoadNow(op.scene);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
            if (pendingLoad.HasValue)
            {
                int i = pendingLoad.Value;
                pendingLoad = null;
                LoadNow(i);
            }
        }

        static void LoadNow(int index)
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.transform.parent == null && !g.persistent) DestroyNow(g);
            activeScene = index;
            if (!scenes.TryGetValue(index, out Action build)) { Debug.LogError("Scene " + index + " couldn't be loaded: not registered"); return; }
            Hold();
            try { build(); }
            finally { Release(); }
        }

        // ---- destroy ----
        internal static void Destroy(Object o, float t)
        {
            if (o is null || o.destroyed || o.dying) return;
            destroys.Add(new KeyValuePair<Object, double>(o, time + t));
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed || o.dying) return;
            if (o is GameObject g)
            {
                g.dying = true;
                foreach (Component c in g.components.ToArray()) if (!(c is Transform)) DestroyComponent(c);
                foreach (Transform ch in g.transform.children.ToArray()) DestroyNow(ch.gameObject);
                g.transform.destroyed = true;
                g.destroyed = true;
                objects.Remove(g);
                if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
            }
            else DestroyComponent((Component)o);
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed || c.dying) return;
            c.dying = true;
            // OnDisable is not sent before OnDestroy here, while Unity sends it to an enabled
            // script on an active object.
            if (c.awoken) Send(c, "OnDestroy");
            c.destroyed = true;
            c.gameObject.components.Remove(c);
            foreach (Coroutine co in coroutines) if (co.owner == c) co.done = true;
        }

        // ---- Instantiate: copy the hierarchy, public fields, references into the copy remapped ----
        internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
        {
            if (original is null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            Hold();
            try
            {
                GameObject root = CopyTree(src, null, map, pairs);
                root.name = src.name + "(Clone)";
                root.transform.localPosition = pos ?? src.transform.position;
                root.transform.localRotation = rot ?? src.transform.rotation;
                foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            }
            finally { Release(); }
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject g = new GameObject(src.name);
            g.tag = src.tag;
            g.activeFlag = src.activeFlag;
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            if (parent != null) { g.transform.parentT = parent; parent.children.Add(g.transform); }
            foreach (Component c in src.components.ToArray())
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Attach(copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform ch in src.transform.children.ToArray())
                if (!ch.gameObject.destroyed) CopyTree(ch.gameObject, g.transform, map, pairs);
            foreach (var p in pairs) if (p.Value.gameObject == g) Added(p.Value);
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour bf) ((Behaviour)to).enabled = bf.enabled;
            Type type = from.GetType();
            bool standIn = type.Assembly == typeof(World).Assembly;
            var fields = new List<FieldInfo>();
            if (standIn)
            {
                for (Type t = type; t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    fields.AddRange(t.GetFields(Any));
            }
            else fields.AddRange(type.GetFields(BindingFlags.Instance | BindingFlags.Public));
            foreach (FieldInfo f in fields)
            {
                if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                f.SetValue(to, Remap(f.GetValue(from), map));
            }
        }

        /// <summary>
        /// Only single references and array elements are pointed into the copy; Object references
        /// inside lists still point at the original, and nested class values are shared, where
        /// Unity copies serialized lists and classes.
        /// </summary>
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object c) ? c : o;
            if (value is Array arr)
            {
                Array copy = (Array)arr.Clone();
                if (typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        // ---- Resources ----
        internal static Object Load(string path, Type type)
        {
            if (resources.TryGetValue(path, out Object o))
            {
                if (type == null || type.IsInstanceOfType(o)) return o;
                if (o is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
                return null;
            }
            // A missing path of these four asset types yields a new blank asset, cached under that
            // path, where Unity's Resources.Load returns null.
            if (type != typeof(AudioClip) && type != typeof(Sprite) && type != typeof(AudioMixerGroup) && type != typeof(Material)) return null;
            Object blank = (Object)Activator.CreateInstance(type, true);
            blank.name = path.Substring(path.LastIndexOf('/') + 1);
            resources[path] = blank;
            return blank;
        }

        internal static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) Forget(g.transform);
            foreach (Object o in resources.Values) { o.destroyed = true; if (o is GameObject g) Forget(g.transform); }
            objects = new List<GameObject>();
            coroutines = new List<Coroutine>();
            destroys = new List<KeyValuePair<Object, double>>();
            held = new List<Component>();
            holdDepth = 0;
            frame = 0;
            time = fixedAccum = 0;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            scenes = new Dictionary<int, Action>();
            resources = new Dictionary<string, Object>();
            activeScene = 0;
            pendingLoad = null;
            pendingAsync = null;
            Physics.Reset();
        }

        // Destroyed without messages (a reset, not a game event).
        static void Forget(Transform t)
        {
            t.gameObject.destroyed = true;
            foreach (Component c in t.gameObject.components) c.destroyed = true;
            foreach (Transform ch in t.children) Forget(ch);
        }
    }

    public class AsyncOperation
    {
        internal int scene;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object { return (T)World.Load(path, typeof(T)); }
        public static Object Load(string path) { return World.Load(path, null); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { World.pendingLoad = sceneBuildIndex; }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation { scene = sceneBuildIndex };
            World.pendingAsync = op;
            return op;
        }

        public static Scene GetActiveScene() { return new Scene { buildIndex = World.activeScene }; }
    }
}

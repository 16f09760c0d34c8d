// Stand-in for Unity's Time, Application, Debug and PlayerPrefs, and the StandIn API the host drives it with,
// written for this project.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class StandIn
    {
        public static List<string> Log = new List<string>();
        public static List<string> Sounds = new List<string>();
        public static Dictionary<string, long> Scores = new Dictionary<string, long>();

        // A fresh world: objects, prefabs, scenes, resources, prefs, time, logs and services all cleared.
        public static void Reset()
        {
            World.Reset();
            PlayerPrefs.DeleteAll();
            Log.Clear();
            Sounds.Clear();
            Scores.Clear();
            Social.user.authenticated = false;
            Advertisements.Advertisement.StandInReady(null);
            Purchasing.BillingStore.Reset();
            Input.Reset();
            Random.rng = new System.Random(1);
        }

        // One frame of 1/60 s: pending scene load, FixedUpdate, triggers, Update, coroutines, due Destroys.
        public static void Frame() { World.Frame(); }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds * 60f - 1e-4);
            for (int i = 0; i < frames; i++) World.Frame();
        }

        public static void SetScene(int index, Action build) { World.scenes[index] = build; }

        // Builds a prefab with Awake held back and takes it out of the scene; Resources.Load(path) returns it.
        public static GameObject Prefab(string path, Func<GameObject> build)
        {
            World.Hold();
            GameObject root;
            try
            {
                root = build();
                MakeInert(root.transform);
                World.held.RemoveAll(c => c.gameObject.inert);
            }
            finally { World.Release(); }
            World.resources[path] = root;
            return root;
        }

        static void MakeInert(Transform t)
        {
            t.gameObject.inert = true;
            World.objects.Remove(t.gameObject);
            foreach (Transform c in t.children) MakeInert(c);
        }

        // The root objects of the world (scene and DontDestroyOnLoad ones, no prefabs), in creation order.
        public static List<GameObject> Roots()
        {
            return World.objects.FindAll(g => !g.destroyed && g.transform.parent == null);
        }

        public static Vector3 MousePosition { get { return Input.mousePosition; } set { Input.mousePosition = value; } }
        public static void PressMouse(int button) { Input.pendingDown[button] = true; }
        public static void ReleaseMouse(int button) { Input.pendingUp[button] = true; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)World.time; } }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Application
    {
        public static int targetFrameRate { set { } }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Write("Error: " + (message == null ? "Null" : message.ToString())); }
        static void Write(string line) { StandIn.Log.Add(line); Console.WriteLine(line); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }
}

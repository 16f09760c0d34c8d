// Host: tiny builders for hand-made scenes and prefabs (used by every host file and the tests).
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
    /// <summary>A new GameObject, under parent when given.</summary>
    public static GameObject Go(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>A new GameObject with a T on it; returns the T.</summary>
    public static T Go<T>(string name, Transform parent = null) where T : Component
    {
        return Go(name, parent).AddComponent<T>();
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    /// <summary>A panel: a GameObject with an Animator (bool "IsOpen" etc.).</summary>
    public static GameObject Panel(string name, Transform parent = null)
    {
        GameObject go = Go(name, parent);
        go.AddComponent<Animator>();
        return go;
    }

    public static Text Text(string name, Transform parent = null, string text = "")
    {
        Text t = Go(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image Image(string name, Transform parent = null)
    {
        return Go(name, parent).AddComponent<Image>();
    }

    public static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>A linear AnimationCurve through the points (t0, v0, t1, v1, ...).</summary>
    public static AnimationCurve Curve(params float[] points)
    {
        Keyframe[] keys = new Keyframe[points.Length / 2];
        for (int i = 0; i < keys.Length; i++) keys[i] = new Keyframe(points[2 * i], points[2 * i + 1]);
        return new AnimationCurve(keys);
    }
}

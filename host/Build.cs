// Host: tiny builders for the hand-made scenes and prefabs (used by every host file).
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
    /// <summary>A new GameObject, under parent when given, at local (x, y).</summary>
    public static GameObject Go(string name, GameObject parent = null, float x = 0f, float y = 0f)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>A new GameObject with a T on it; returns the T.</summary>
    public static T Go<T>(string name, GameObject parent = null) where T : Component
    {
        return Go(name, parent).AddComponent<T>();
    }

    /// <summary>A panel: a GameObject with an Animator (bool "IsOpen" etc.), and a child Text "Text" when text is given.</summary>
    public static GameObject Panel(string name, GameObject parent = null, string text = null)
    {
        GameObject go = Go(name, parent);
        go.AddComponent<Animator>();
        if (text != null) Text("Text", go, text);
        return go;
    }

    public static Text Text(string name, GameObject parent = null, string text = "")
    {
        Text t = Go<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Image Image(string name, GameObject parent = null)
    {
        return Go<Image>(name, parent);
    }

    /// <summary>A kinematic Rigidbody2D without gravity: the snake's head, and what is put on it (balloon, big
    /// head), whose touches are then its own, not handed to PlayerHeadCollider as the head's self-collisions.</summary>
    public static void Kinematic(GameObject go)
    {
        Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
        rb.isKinematic = true;
        rb.gravityScale = 0f;
    }

    /// <summary>
    /// A clip event of go's Animator (AnimationEvents): METHOD (with ARG) after seconds from the start of the clip that
    /// state starts (null: the first clip; a trigger; a bool turned true, "!bool" false), then every `every` seconds
    /// while the clip plays (0: once).
    /// </summary>
    public static void Clip(GameObject go, string state, float after, string method, object arg = null, float every = 0f)
    {
        AnimationEvents events = go.GetComponent<AnimationEvents>();
        if (events == null) events = go.AddComponent<AnimationEvents>();
        events.clips.Add(new AnimationEvents.Clip
        {
            state = state, after = after, method = method, every = every,
            arg = arg == null ? null : System.Convert.ToString(arg, CultureInfo.InvariantCulture),
        });
    }

    /// <summary>A linear AnimationCurve through the points (t0, v0, t1, v1, ...).</summary>
    public static AnimationCurve Curve(params float[] points)
    {
        Keyframe[] keys = new Keyframe[points.Length / 2];
        for (int i = 0; i < keys.Length; i++) keys[i] = new Keyframe(points[2 * i], points[2 * i + 1]);
        return new AnimationCurve(keys);
    }
}

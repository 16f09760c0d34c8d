// Host: the animation events of the prefabs' and panels' clips. In Unity a clip that the script starts (SetTrigger,
// SetBool) calls its events by itself; the stand-in Animator plays no clips, so this does it in their place.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The clip events of its object's Animator (Build.Clip adds them): each calls METHOD (with ARG) on the object's
/// scripts, as Host's tap does, after seconds of game time from the start of its clip, and then every `every`
/// seconds while the clip plays (0: once). A clip starts with the object (state null), when the Animator fires the
/// trigger named state, or when the bool named state turns true ("!name": false); a bool's clip plays while the
/// bool holds.
/// </summary>
public class AnimationEvents : MonoBehaviour
{
    public class Clip
    {
        public string state, method, arg;
        public float after, every;
    }

    public List<Clip> clips = new List<Clip>();

    Animator _ani;
    int _fired;
    readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
    readonly List<(float at, Clip clip, bool held)> _due = new List<(float, Clip, bool)>();

    /// <summary>
    /// The clips with no state start here, with the object. They are not held by any bool, so each
    /// runs to its last call whatever the bools do.
    /// </summary>
    void Start()
    {
        _ani = GetComponent<Animator>();
        Begin(null, false);
    }

    void Update()
    {
        // _fired counts the triggers already handled. Each trigger fired since the last frame
        // starts its clips once, in firing order.
        for (; _fired < _ani.Fired.Count; _fired++) Begin(_ani.Fired[_fired], false);
        foreach (Clip c in clips)
        {
            if (c.state == null) continue;
            string name = c.state.TrimStart('!');
            bool on = _ani.GetBool(name);
            // A bool not seen before reads as false, so a bool that is already true at the first
            // Update still starts its clip.
            _bools.TryGetValue(name, out bool was);
            _bools[name] = on;
            // "name" and "!name" share one entry in _bools. The second clip on the same bool finds
            // it already updated and skips it, so a flip starts clips only once.
            if (on == was) continue;
            // Pending calls of both sides of this bool are dropped, so a clip that stopped playing
            // never calls later.
            _due.RemoveAll(d => d.held && d.clip.state.TrimStart('!') == name);
            Begin(on ? name : "!" + name, true);
        }

        for (int i = 0; i < _due.Count; i++)
        {
            var (at, clip, held) = _due[i];
            // The small tolerance lets a call due at exactly this frame's time run now instead of
            // waiting a frame on float rounding.
            if (at > Time.time + 1e-4f) continue;
            bool playing = !held || Holds(clip.state);
            if (playing) Host.Call(gameObject, clip.method, clip.arg);
            // A repeat is scheduled from its own due time, not from now, so a late frame does not
            // shift the beat.
            if (playing && clip.every > 0f && (!held || Holds(clip.state))) _due[i] = (at + clip.every, clip, held);
            else _due.RemoveAt(i--);
        }
    }

    void Begin(string state, bool held)
    {
        foreach (Clip c in clips)
            if (c.state == state) _due.Add((Time.time + c.after, c, held));
    }

    bool Holds(string state)
    {
        // A "!name" clip holds while the bool is false.
        return _ani.GetBool(state.TrimStart('!')) != state.StartsWith("!");
    }
}

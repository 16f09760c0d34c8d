// Host: boots the game on the engine stand-in and runs the typed commands (README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Commands run against the world that Boot builds and that StandIn holds between calls. Show
/// reports sounds and animator triggers only since it last printed them, so it keeps counters
/// across commands, and Boot resets those counters.
/// </summary>
public static class Host
{
    /// <summary>
    /// Index into StandIn.Sounds up to which Show has already printed. Each Show prints only the
    /// sounds added after it and then moves this to the list's end.
    /// </summary>
    static int _soundsShown;
    /// <summary>
    /// The number of entries in each Animator's Fired list that Tree has already printed. It is
    /// keyed by object identity rather than by any equality the Animator type defines.
    /// </summary>
    static Dictionary<Animator, int> _firedShown = new Dictionary<Animator, int>(ReferenceEqualityComparer.Instance);   // triggers shown so far
    /// <summary>
    /// Tree prints only the names whose GetBool reads true, in this order.
    /// </summary>
    static readonly string[] _bools = { "IsOpen", "IsStart", "isStart", "Stop", "Unlock" };   // every bool src sets
    /// <summary>
    /// Numbers are parsed and printed with '.' as the decimal point whatever the machine's locale
    /// is.
    /// </summary>
    static readonly CultureInfo _inv = CultureInfo.InvariantCulture;

    #region Boot, Run, Repl
    /// <summary>A fresh world: assets and scenes registered, scene 0 loaded and one frame run.</summary>
    public static void Boot()
    {
        // Boot must run before any command, because the commands look objects up in the world that
        // StandIn now holds.
        StandIn.Reset();
        // The statics of the previous Boot are cleared before any scene loads, so that instances
        // from that world are not found through them.
        ResetSingletons();
        _soundsShown = 0;
        _firedShown.Clear();
        // Prefab paths and scenes are registered before LoadScene, because the scene builders and
        // the game's scripts load by these paths.
        Assets.RegisterAll();
        Scenes.RegisterAll();
        SceneManager.LoadScene(0);
        // One frame runs so that the loaded scene's objects have started before the first command.
        StandIn.Frame();
        // This comes last because it reads the prefs manager's instance, which the loaded scene
        // provides.
        FreshStatics();
    }

    /// <summary>Runs one typed command; returns what it printed and what the game logged meanwhile.</summary>
    public static string Run(string line)
    {
        // Anything the game writes to Console during the command is captured, and finally restores
        // the real writer even when the command throws.
        TextWriter console = Console.Out;
        StringWriter captured = new StringWriter();
        Console.SetOut(captured);
        string result;
        // A HostError prints its message alone. Any other exception prints whole, and a
        // TargetInvocationException from Call's reflective Invoke is unwrapped so that the game's
        // own exception shows.
        try { result = Command(line); }
        catch (HostError e) { result = "error: " + e.Message; }
        catch (Exception e) { result = "error: " + (e is TargetInvocationException ? e.InnerException : e); }
        finally { Console.SetOut(console); }
        // The captured log comes before the result, and trailing newlines are trimmed, so a quiet
        // command returns "" and Repl prints nothing.
        return (captured + result).TrimEnd('\n', '\r');
    }

    /// <summary>Reads commands until "quit" or the end of input, printing each one's output.</summary>
    public static void Repl(TextReader input)
    {
        // Lines are trimmed first, so "  quit " also stops and an indented "#" line is still
        // skipped.
        string line;
        while ((line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            if (line == "quit") break;
            string output = Run(line);
            if (output.Length > 0) Console.WriteLine(output);
        }
    }
    #endregion

    #region Commands
    /// <summary>A wrong command or path: reported as one line.</summary>
    class HostError : Exception { public HostError(string message) : base(message) { } }

    /// <summary>Each command and how many words it needs after its name.</summary>
    static readonly Dictionary<string, int> Needs = new Dictionary<string, int>
    {
        { "wait", 1 }, { "tap", 2 }, { "swipe", 1 }, { "down", 1 }, { "up", 1 }, { "click", 1 },
        { "scroll", 2 }, { "mouse", 1 }, { "prefs", 2 }, { "show", 0 },
    };

    /// <summary>
    /// This is thrown for an unknown command word or too few words after it.
    /// </summary>
    const string Usage = "usage: wait SECONDS | tap PATH METHOD [ARG] | swipe up|down|left|right [...] | down PATH"
        + " | up PATH | click PATH | scroll PATH POSITION | mouse 0|1|2 | prefs KEY VALUE | show [PATH] | quit";

    static string Command(string line)
    {
        // Runs of spaces or tabs count as one separator, so no empty words appear.
        string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        // The command word counts too, so "tap A" (2 words, needs 2) is rejected and "tap A M"
        // passes. Show needs 0, so it always passes.
        if (w.Length == 0 || !Needs.TryGetValue(w[0], out int needs) || w.Length <= needs)
            throw new HostError(Usage);
        switch (w[0])
        {
            case "wait": StandIn.Run(Number(w[1])); break;
            case "tap":
                // Every word after METHOD is rejoined with single spaces into one ARG, so "tap X M
                // a  b" passes "a b".
                Call(Find(w[1]), w[2], w.Length > 3 ? string.Join(" ", w, 3, w.Length - 3) : null);
                StandIn.Frame();
                break;
            case "swipe": Swipe(w); break;
            // Down and up act at the current mouse position, as left by the last command. Up
            // passes click false, so no click handler runs.
            case "down": Down(Find(w[1]), StandIn.MousePosition); break;
            case "up": Up(Find(w[1]), StandIn.MousePosition, false); break;
            // Click runs both halves, each with its own frame, and only the up half sends
            // OnPointerClick.
            case "click":
                GameObject target = Find(w[1]);
                Down(target, StandIn.MousePosition);
                Up(target, StandIn.MousePosition, true);
                break;
            case "scroll": Scroll(Find(w[1]), Number(w[2])); break;
            case "mouse":
                // The cast truncates toward zero, so "1.9" is button 1 and "-0.5" becomes 0 and is
                // accepted.
                int button = (int)Number(w[1]);
                if (button < 0 || button > 2) throw new HostError("mouse 0|1|2");
                // The press and the release each get their own frame, so code that polls the mouse
                // sees the button held in one frame and released in the next.
                StandIn.PressMouse(button);
                StandIn.Frame();
                StandIn.ReleaseMouse(button);
                StandIn.Frame();
                break;
            case "prefs":
                // Only integer values can be stored; anything else gives the usage line.
                if (!int.TryParse(w[2], NumberStyles.Integer, _inv, out int value)) throw new HostError(Usage);
                PlayerPrefs.SetInt(w[1], value);
                break;
            case "show": return Show(w.Length > 1 ? Find(w[1]) : null);
        }
        return "";
    }

    /// <summary>
    /// Parsing uses the invariant culture: "1.5" parses, while "1,5" is reported as not a number.
    /// </summary>
    static float Number(string text)
    {
        if (!float.TryParse(text, NumberStyles.Float, _inv, out float f)) throw new HostError("not a number: " + text);
        return f;
    }

    /// <summary>A button's OnClick (tap) or a clip's event (AnimationEvents): METHOD on the first component that has it.</summary>
    public static void Call(GameObject go, string method, string arg)
    {
        // Components are searched in GetComponents order, and for each component its methods in
        // reflection order; the first method that fits is invoked and no other.
        foreach (Component c in Components(go))
        {
            foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (m.Name != method) continue;
                ParameterInfo[] ps = m.GetParameters();
                // Without an ARG the method needs no parameters, or an optional first one. With an
                // ARG it needs at least one parameter.
                if (arg == null ? ps.Length != 0 && !ps[0].IsOptional : ps.Length == 0) continue;
                object[] args = new object[ps.Length];
                // Every parameter starts at its declared default, and only the first is then
                // replaced by the converted ARG.
                for (int i = 0; i < ps.Length; i++) args[i] = ps[i].DefaultValue;
                // A failed conversion moves on to the next overload or component. So "tap X M 1"
                // can reach an int overload, and a string one also accepts it.
                if (arg != null && !Convert(arg, ps[0].ParameterType, out args[0])) continue;
                m.Invoke(c, args);
                return;
            }
        }
        throw new HostError("no " + method + (arg == null ? "" : "(" + arg + ")") + " on " + go.name);
    }

    /// <summary>ARG as a number, text, enum, or the object at that PATH (or its component of that type).</summary>
    static bool Convert(string arg, Type type, out object value)
    {
        // The target type picks the conversion: int, float, bool (case-insensitive
        // "true"/"false"), string, enum (case-insensitive name), a GameObject by path, or the
        // first component of that type on the object at that path.
        value = null;
        if (type == typeof(int) && int.TryParse(arg, NumberStyles.Integer, _inv, out int i)) value = i;
        else if (type == typeof(float) && float.TryParse(arg, NumberStyles.Float, _inv, out float f)) value = f;
        else if (type == typeof(bool) && bool.TryParse(arg, out bool b)) value = b;
        else if (type == typeof(string)) value = arg;
        else if (type.IsEnum && Enum.TryParse(type, arg, true, out object e)) value = e;
        else if (type == typeof(GameObject)) value = FindOrNull(arg);
        else if (typeof(Component).IsAssignableFrom(type) && FindOrNull(arg) is GameObject go)
            value = Components(go).FirstOrDefault(type.IsInstanceOfType);
        // Null means failure, so a path that finds nothing, or an object without that component,
        // rejects the overload.
        return value != null;
    }

    /// <summary>Pointer down on InputManage, a drag past its threshold for each direction (two queue two turns), pointer up.</summary>
    static void Swipe(string[] w)
    {
        InputManage input = UnityEngine.Object.FindObjectOfType<InputManage>();
        if (input == null) throw new HostError("no InputManage");
        Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        // InputManage measures the drag in world units: a step a little past its threshold, in pixels
        Camera cam = Camera.main;
        // World units per pixel are measured by projecting a 100-pixel span. If it covers 2 units,
        // this is 0.02, and a threshold of 1 gives (1.25 + 0.1) / 0.02 = 67.5 pixels per step.
        float unitsPerPixel = Mathf.Abs(cam.ScreenToWorldPoint(centre + new Vector3(100, 0, 0)).x - cam.ScreenToWorldPoint(centre).x) / 100f;
        float pixels = (input._threshold * 1.25f + 0.1f) / unitsPerPixel;
        // There is one press at the centre, then each direction drags on from where the last one
        // ended, with a frame after each step, then one release at the end.
        Down(input.gameObject, centre);
        Vector3 end = centre;
        for (int i = 1; i < w.Length; i++)
        {
            Vector3 step;
            switch (w[i])
            {
                case "up": step = Vector3.up; break;
                case "down": step = Vector3.down; break;
                case "left": step = Vector3.left; break;
                case "right": step = Vector3.right; break;
                default: throw new HostError("swipe up|down|left|right ...");
            }
            Vector3 from = end;
            end += step * pixels;
            PointerEventData e = Pointer(end, centre);
            // Delta is this step alone, while pressPosition stays at the centre.
            e.delta = (Vector2)(end - from);
            // The mouse position is set before OnDrag, so code that reads the mouse sees the same
            // point as the event.
            StandIn.MousePosition = end;
            input.OnDrag(e);
            StandIn.Frame();
        }
        Up(input.gameObject, end, false);
    }

    /// <summary>
    /// A ScrollRect drag: down, move to POSITION over a few frames, up. POSITION is horizontalNormalizedPosition;
    /// for a list laid out downwards (the shop's) it is the same fraction of the content's height, moved by the host.
    /// </summary>
    static void Scroll(GameObject go, float position)
    {
        ScrollRect sr = go.GetComponent<ScrollRect>();
        if (sr == null) throw new HostError("no ScrollRect on " + go.name);
        const int steps = 10;
        bool vertical = Vertical(sr);
        Vector3 start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        // Both starting values are the same 0..1 fraction: for a vertical list it is the content's
        // y over contentWidth, which Vertical takes as the list's height.
        float from = vertical ? sr.content.localPosition.y / sr.contentWidth : sr.horizontalNormalizedPosition;
        // A move from 0 to 1 spans two screens. On an 800-pixel-wide screen, ten steps of 0.1 move
        // the pointer 160 pixels each.
        float pixelsPerUnit = (vertical ? Screen.height : Screen.width) * 2f;   // a whole list's drag is two screens
        Down(go, start);
        Vector3 mouse = start;
        float last = from;
        for (int i = 1; i <= steps; i++)
        {
            // The last step is i = steps, so p lands exactly on POSITION.
            float p = Mathf.Lerp(from, position, i / (float)steps);
            float moved = (p - last) * pixelsPerUnit;
            last = p;
            Vector3 next;
            if (vertical)
            {
                Vector3 lp = sr.content.localPosition;
                // For a vertical list the host moves the content itself, keeping x and z.
                sr.content.localPosition = new Vector3(lp.x, p * sr.contentWidth, lp.z);
                // Velocity is the step's pixel distance times 60, and the content follows the
                // finger upwards.
                sr.velocity = new Vector2(0, moved * 60f);
                next = mouse + new Vector3(0, moved, 0);
            }
            else
            {
                sr.horizontalNormalizedPosition = p;
                sr.velocity = new Vector2(-moved * 60f, 0);   // content moves against the position
                next = mouse - new Vector3(moved, 0, 0);
            }
            PointerEventData e = Pointer(next, start);
            e.delta = (Vector2)(next - mouse);
            mouse = next;
            StandIn.MousePosition = mouse;
            // Only the ScrollRect's own object gets the drag events, then a frame runs after each
            // step.
            foreach (Component c in Components(go))
                if (c is IDragHandler h) h.OnDrag(e);
            StandIn.Frame();
        }
        sr.velocity = Vector2.zero;                       // the finger stops before it lifts
        Up(go, mouse, false);
    }

    /// <summary>A list whose items go downwards (same x, falling y); its contentWidth is its height.</summary>
    static bool Vertical(ScrollRect sr)
    {
        Transform c = sr.content;
        // With no content or fewer than two items, the list is treated as horizontal.
        if (c == null || c.childCount < 2) return false;
        Vector3 a = c.GetChild(0).localPosition, b = c.GetChild(c.childCount - 1).localPosition;
        // The first and last items must share x within 0.001, with the first one above the last.
        return Mathf.Abs(a.x - b.x) < 0.001f && a.y > b.y;
    }

    static PointerEventData Pointer(Vector3 position, Vector3 pressPosition)
    {
        // No EventSystem is attached; handlers get only position, pressPosition and, for drags,
        // delta.
        PointerEventData e = new PointerEventData((EventSystem)null);
        e.position = position;
        e.pressPosition = pressPosition;
        return e;
    }

    static void Down(GameObject go, Vector3 position)
    {
        // The mouse is moved and button 0 pressed before the handlers run, so polling code and
        // handlers agree.
        StandIn.MousePosition = position;
        StandIn.PressMouse(0);
        PointerEventData e = Pointer(position, position);
        foreach (Component c in Components(go))
            if (c is IPointerDownHandler h) h.OnPointerDown(e);
        StandIn.Frame();
    }

    static void Up(GameObject go, Vector3 position, bool click)
    {
        StandIn.MousePosition = position;
        // The release happens before any handler, and click handlers run only after every up
        // handler.
        StandIn.ReleaseMouse(0);
        PointerEventData e = Pointer(position, position);
        foreach (Component c in Components(go))
            if (c is IPointerUpHandler h) h.OnPointerUp(e);
        if (click)
            foreach (Component c in Components(go))
                if (c is IPointerClickHandler h) h.OnPointerClick(e);
        StandIn.Frame();
    }
    #endregion

    #region Show
    /// <summary>
    /// An inactive PATH prints one line; an active PATH prints its subtree with positions; no PATH
    /// prints every root, then the scene summary. Every case ends with the new sounds.
    /// </summary>
    static string Show(GameObject from)
    {
        StringBuilder sb = new StringBuilder();
        if (from != null && !from.activeInHierarchy) sb.Append(from.name).AppendLine(" (inactive)");
        else if (from != null) Tree(sb, from.transform, 0, true);
        else foreach (GameObject root in Roots()) Tree(sb, root.transform, 0, false);

        if (from == null)
        {
            int scene = SceneManager.GetActiveScene().buildIndex;
            sb.Append("scene ").Append(scene).AppendLine();
            // The snake is looked up only in scene 2 and only when its list has a first part.
            PlayerManage player = scene == 2 ? ManageTemplate<PlayerManage>.Instance : null;
            if (player != null && player.mSnakeList != null
                && player.mSnakeList.Count > 0 && player.mSnakeList[0] != null)
            {
                Vector3 head = player.mSnakeList[0].position;
                sb.Append("snake head ").Append(F(head.x)).Append(',').Append(F(head.y))
                  .Append(" length ").Append(player.mSnakeList.Count).AppendLine();
            }
            IPrefsManage prefs = ManageTemplate<IPrefsManage>.Instance;
            bool[] bought = prefs.mGetHeroAllPurchaseData();
            // When every hero is bought this prints "all"; otherwise it lists indices, so
            // [true,false,true] gives "0,2", and none bought gives an empty list.
            string heroes = Array.TrueForAll(bought, b => b) ? "all" : string.Join(",", Enumerable.Range(0, bought.Length).Where(i => bought[i]));
            sb.Append("saved gold ").Append(prefs.mGold).Append(" best ").Append(prefs.mBest)
              .Append(" props ").Append(prefs.mPropUnlockData).Append(" propGold ").Append(prefs.mPropUnlockGold)
              .Append(" hero ").Append(prefs.mCurrentHero).Append(" bought ").Append(heroes)
              .Append(" x2 ").Append(prefs.mIsPermanent2X ? 1 : 0)
              .Append(" music ").Append(prefs.mIsMusic ? 1 : 0).Append(" sound ").Append(prefs.mIsSound ? 1 : 0)
              .Append(" logins ").Append(prefs.mLoginNum).AppendLine();
        }
        List<string> sounds = StandIn.Sounds;
        sb.Append("sounds:");
        // Sounds after the last Show are joined with " | ", and the marker then moves to the end
        // so that they are not shown again.
        for (int i = _soundsShown; i < sounds.Count; i++) sb.Append(i > _soundsShown ? " | " : " ").Append(sounds[i]);
        _soundsShown = sounds.Count;
        return sb.ToString();
    }

    /// <summary>One line per active object; with positions (local, when not zero) when showing a PATH.</summary>
    static void Tree(StringBuilder sb, Transform t, int depth, bool positions)
    {
        // An object inactive on its own prunes its whole subtree, since the return comes before
        // the recursion.
        if (!t.gameObject.activeSelf) return;
        sb.Append(' ', depth * 2).Append(t.name);
        foreach (Component c in Components(t.gameObject))
        {
            // Newlines are escaped so that each object stays on one line.
            if (c is Text text) sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
            else if (c is Image img)
            {
                if (!img.enabled) sb.Append(" [image off]");
                // Fill is printed only when it is below 1, and any material is printed as "grey".
                if (img.fillAmount < 1f) sb.Append(" fill=").Append(F(img.fillAmount));
                if (img.material != null) sb.Append(" grey");
            }
            else if (c is CanvasGroup cg) sb.Append(" alpha=").Append(F(cg.alpha));
            else if (c is AudioSource a)
            {                                             // the music (a playing loop), muted or pitched sources
                if (a.isPlaying && a.loop && a.clip != null) sb.Append(" playing=").Append(a.clip.name);
                if (a.mute) sb.Append(" muted");
                if (Mathf.Abs(a.pitch - 1f) > 0.001f) sb.Append(" pitch=").Append(F(a.pitch));
            }
            else if (c is Animator ani)
            {
                foreach (string b in _bools) if (ani.GetBool(b)) sb.Append(" ").Append(b);
                // Only triggers fired since this animator was last printed appear: 3 seen and 5
                // now prints entries 3 and 4.
                _firedShown.TryGetValue(ani, out int seen);
                if (ani.Fired.Count > seen) sb.Append(" fired=").Append(string.Join(",", ani.Fired.GetRange(seen, ani.Fired.Count - seen)));
                _firedShown[ani] = ani.Fired.Count;
            }
        }
        Vector3 lp = t.localPosition;
        // Positions are printed only for a PATH show and only when x or y is non-zero; scale
        // checks x alone.
        if (positions && (lp.x != 0f || lp.y != 0f)) sb.Append(" pos=").Append(F(lp.x)).Append(',').Append(F(lp.y));
        Vector3 s = t.localScale;
        if (Mathf.Abs(s.x - 1f) > 0.001f) sb.Append(" scale=").Append(F(s.x));
        sb.AppendLine();
        for (int i = 0; i < t.childCount; i++) Tree(sb, t.GetChild(i), depth + 1, positions);
    }

    /// <summary>
    /// At most two decimals, with trailing zeros dropped: 2 gives "2", 1.50 gives "1.5", 0.333
    /// gives "0.33".
    /// </summary>
    static string F(float f) { return f.ToString("0.##", _inv); }
    #endregion

    #region Objects
    /// <summary>The object at PATH ("A/B/C"), active or not.</summary>
    public static GameObject Find(string path)
    {
        GameObject go = FindOrNull(path);
        if (go == null) throw new HostError("no object " + path);
        return go;
    }

    public static GameObject FindOrNull(string path)
    {
        // GameObject.Find is tried first; the walk from the roots below also reaches inactive
        // objects.
        GameObject go = GameObject.Find(path);
        if (go != null) return go;
        string[] parts = path.Split('/');
        foreach (GameObject root in Roots())
        {
            // Several roots may share the first name, and each is tried in creation order until
            // one resolves the whole path.
            if (root.name != parts[0]) continue;
            Transform t = root.transform;
            for (int i = 1; i < parts.Length && t != null; i++) t = t.FindChild(parts[i]);
            if (t != null) return t.gameObject;
        }
        return null;
    }

    /// <summary>The root objects of the world (the scene and DontDestroyOnLoad ones), in creation order.</summary>
    public static IEnumerable<GameObject> Roots()
    {
        return StandIn.Roots();
    }

    static IEnumerable<Component> Components(GameObject go)
    {
        return go.GetComponents<Component>();
    }
    #endregion

    #region Fresh statics
    /// <summary>
    /// Forgets the project's singletons (ManageTemplate/ControllerSingleton statics) so that each Boot starts
    /// a fresh world in the same process, as a new run of the game would.
    /// </summary>
    static void ResetSingletons()
    {
        // Every type in the assembly that holds IPrefsManage is scanned.
        foreach (Type type in typeof(IPrefsManage).Assembly.GetTypes())
        {
            for (Type b = type.BaseType; b != null; b = b.BaseType)
            {
                // Only closed generic bases count, so the open template definitions themselves are
                // skipped.
                if (!b.IsGenericType || b.ContainsGenericParameters) continue;
                Type def = b.GetGenericTypeDefinition();
                if (def.Name != "ManageTemplate`1" && def.Name != "ControllerSingleton`1") continue;
                // Non-const, non-readonly static fields of reference type are nulled; value-type
                // statics keep their values.
                foreach (FieldInfo f in b.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly && !f.FieldType.IsValueType) f.SetValue(null, null);
            }
            // plain singletons (PurchaseAndroidManager): a static field holding the type's own instance
            if (!type.ContainsGenericParameters)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly && f.FieldType == type) f.SetValue(null, null);
        }
    }

    /// <summary>
    /// Static classes read their assets and settings in their static constructors, once per process (a type
    /// initializer does not run again): point them at this world's, as a new run of the game would.
    /// </summary>
    static void FreshStatics()
    {
        // These are read from the prefs instance of the world just booted, so saved music, sound
        // and hero settings apply.
        IPrefsManage prefs = ManageTemplate<IPrefsManage>.Instance;
        // Each array is reloaded with 32 entries found by folder and name prefix, replacing what
        // the static constructors loaded in an earlier world.
        PropGlobal.props = IResources.Load<GameObject>("Prefabs/Props/Props", "prop", 32);
        PropGlobal.sprites = IResources.Load<Sprite>("Props", "PropIcon_", 32);
        PlayerGlobal.mRoleID = prefs.mCurrentHero;
        PlayerGlobal.spriteHeads = IResources.Load<Sprite>("Hero", "head", 32);
        PlayerGlobal.spriteBodys = IResources.Load<Sprite>("Hero", "body", 32);
        AudioGlobal.IsPlayMusic = prefs.mIsMusic;
        AudioGlobal.IsPlaySound = prefs.mIsSound;
    }
    #endregion
}

// Stand-in for Unity's UI, rendering, Animator, Camera and Input, written for this project.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Material : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool blocksRaycasts = true;
    }

    public struct AnimatorStateInfo
    {
        /// <summary>
        /// Both values are fixed at 0 and IsName is always false here, whereas Unity reports the
        /// current state's progress, clip length and name.
        /// </summary>
        public float normalizedTime { get { return 0f; } }
        public float length { get { return 0f; } }
        public bool IsName(string name) { return false; }
    }

    // A plain default state: no clips play. Bools are kept; fired triggers are recorded in Fired.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] public List<string> Fired = new List<string>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
        public void SetTrigger(string name) { Fired.Add(name); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        /// <summary>
        /// Always false here, and layerIndex is ignored; Unity reports whether the layer is
        /// blending between states.
        /// </summary>
        public bool IsInTransition(int layerIndex) { return false; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (GameObject g in World.objects.ToArray())
                {
                    if (g.destroyed || !g.activeInHierarchy || g.tag != "MainCamera") continue;
                    Camera c = g.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        // Orthographic: screen pixels (1280 x 720) around the camera's position.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // The camera's rotation is ignored here, while Unity maps the point through the
            // camera's full transform.
            float unit = orthographicSize / (Screen.height / 2f);
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }
    }

    public static class Input
    {
        internal static readonly bool[] pendingDown = new bool[3], pendingUp = new bool[3], down = new bool[3], up = new bool[3];

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) { return down[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }

        internal static void BeginFrame()
        {
            for (int i = 0; i < 3; i++)
            {
                down[i] = pendingDown[i];
                up[i] = pendingUp[i];
                pendingDown[i] = pendingUp[i] = false;
            }
        }

        internal static void EndFrame()
        {
            for (int i = 0; i < 3; i++) down[i] = up[i] = false;
        }

        internal static void Reset()
        {
            mousePosition = Vector3.zero;
            for (int i = 0; i < 3; i++) pendingDown[i] = pendingUp[i] = down[i] = up[i] = false;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Material material;
        float _fill = 1f;
        public float fillAmount { get { return _fill; } set { _fill = Mathf.Clamp01(value); } }
    }

    // Moves its content horizontally with horizontalNormalizedPosition: position p puts the point
    // p of the way from the content's first child to its last (or contentWidth, if set) at the origin.
    public class ScrollRect : Behaviour
    {
        public Transform content;
        public float contentWidth;
        float _pos;

        /// <summary>
        /// Only stored here: nothing moves the content by it or slows it down, as Unity's
        /// ScrollRect does with inertia.
        /// </summary>
        public Vector2 velocity { get; set; }

        public float horizontalNormalizedPosition
        {
            get { return _pos; }
            set
            {
                _pos = value;
                if (content == null) return;
                float first = 0f, width = contentWidth;
                if (width == 0f && content.childCount > 1)
                {
                    first = content.GetChild(0).localPosition.x;
                    width = content.GetChild(content.childCount - 1).localPosition.x - first;
                }
                Vector3 lp = content.localPosition;
                content.localPosition = new Vector3(-(first + value * width), lp.y, lp.z);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position, delta, pressPosition;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}

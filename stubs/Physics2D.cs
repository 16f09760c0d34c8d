// Stand-in for Unity's 2D physics (trigger overlaps, falling bodies), written for this project.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Moves each non-kinematic body by gravity and velocity every fixed step, then tests each pair
    /// of enabled colliders on active objects and sends OnTriggerEnter2D or OnTriggerExit2D when a
    /// pair starts or stops overlapping.
    /// </summary>
    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public float gravityScale = 1f;
        internal Vector2 velocity;
        internal float angularVelocity;   // degrees per second (mass 1)

        /// <summary>
        /// Mass and inertia are taken as 1 here, where Unity divides by the body's inertia.
        /// </summary>
        public void AddTorque(float torque) { angularVelocity += torque * World.FrameTime * Mathf.Rad2Deg; }

        public void AddForceAtPosition(Vector2 force, Vector2 position)
        {
            velocity += force * World.FrameTime;
            Vector2 r = position - (Vector2)transform.position;
            AddTorque(r.x * force.y - r.y * force.x);
        }
    }

    internal static class Physics
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset() { touching = new HashSet<(Collider2D, Collider2D)>(); }

        internal static void Step(float dt)
        {
            foreach (GameObject g in World.objects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                Rigidbody2D rb = g.GetComponent<Rigidbody2D>();
                if (rb == null || rb.isKinematic) continue;
                rb.velocity += new Vector2(0f, -9.81f * rb.gravityScale * dt);
                Transform t = g.transform;
                t.position += (Vector3)(rb.velocity * dt);
                t.rotation = Quaternion.Euler(0f, 0f, rb.angularVelocity * dt) * t.rotation;
            }

            var colliders = new List<Collider2D>();
            foreach (GameObject g in World.objects.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is Collider2D col && col.enabled && !col.destroyed) colliders.Add(col);

            var now = new HashSet<(Collider2D, Collider2D)>();
            var bodies = new Dictionary<Collider2D, Rigidbody2D>();
            foreach (Collider2D c in colliders) bodies[c] = c.GetComponentInParent<Rigidbody2D>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject) continue;
                    if (bodies[a] != null && ReferenceEquals(bodies[a], bodies[b])) continue;
                    // Any overlap counts as a trigger contact, even with no Rigidbody2D, and solid
                    // colliders are never pushed apart, unlike Unity.
                    if (Overlap(a, b)) now.Add(a.seq < b.seq ? (a, b) : (b, a));
                }

            var before = touching;
            touching = now;
            foreach (var p in before)
                if (!now.Contains(p)) { Tell(p.Item1, p.Item2, "OnTriggerExit2D"); Tell(p.Item2, p.Item1, "OnTriggerExit2D"); }
            foreach (var p in now)
                if (!before.Contains(p)) { Tell(p.Item1, p.Item2, "OnTriggerEnter2D"); Tell(p.Item2, p.Item1, "OnTriggerEnter2D"); }
        }

        // To the scripts on the collider's object, and on its Rigidbody2D's object when that is an ancestor.
        static void Tell(Collider2D to, Collider2D other, string message)
        {
            if (to.destroyed || to.gameObject.destroyed) return;
            Rigidbody2D rb = to.GetComponentInParent<Rigidbody2D>();
            var targets = new List<GameObject> { to.gameObject };
            if (rb != null && rb.gameObject != to.gameObject) targets.Add(rb.gameObject);
            foreach (GameObject g in targets)
                foreach (Component c in g.components.ToArray())
                    if (!g.destroyed) World.Send(c, message, other);
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
            {
                Circle(ca, out Vector2 pa, out float ra);
                Circle(cb, out Vector2 pb, out float rb);
                return Vector2.Distance(pa, pb) < ra + rb;
            }
            if (b is CircleCollider2D) { Collider2D t = a; a = b; b = t; }
            Box(b, out Vector2 blo, out Vector2 bhi);
            if (a is CircleCollider2D c)
            {
                Circle(c, out Vector2 p, out float r);
                Vector2 q = new Vector2(Mathf.Clamp(p.x, blo.x, bhi.x), Mathf.Clamp(p.y, blo.y, bhi.y));
                return Vector2.Distance(p, q) < r;
            }
            Box(a, out Vector2 alo, out Vector2 ahi);
            return alo.x < bhi.x && blo.x < ahi.x && alo.y < bhi.y && blo.y < ahi.y;
        }

        static void Circle(CircleCollider2D c, out Vector2 center, out float r)
        {
            Vector3 s = c.transform.lossyScale;
            center = c.transform.position;
            r = c.radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
        }

        // World bounds of a box, or of a polygon's points' bounds.
        static void Box(Collider2D c, out Vector2 lo, out Vector2 hi)
        {
            // Boxes and polygons are tested as world-space bounding rectangles, not exact shapes
            // as in Unity.
            Vector2[] pts = c is BoxCollider2D box ? new[] { box.size * -0.5f, box.size * 0.5f } : ((PolygonCollider2D)c).points;
            Vector2 min = pts.Length == 0 ? Vector2.zero : pts[0], max = min;
            foreach (Vector2 p in pts) { min = new Vector2(Math.Min(min.x, p.x), Math.Min(min.y, p.y)); max = new Vector2(Math.Max(max.x, p.x), Math.Max(max.y, p.y)); }
            lo = new Vector2(float.MaxValue, float.MaxValue);
            hi = new Vector2(float.MinValue, float.MinValue);
            foreach (Vector2 p in new[] { min, max, new Vector2(min.x, max.y), new Vector2(max.x, min.y) })
            {
                Vector3 w = c.transform.TransformPoint(p);
                lo = new Vector2(Math.Min(lo.x, w.x), Math.Min(lo.y, w.y));
                hi = new Vector2(Math.Max(hi.x, w.x), Math.Max(hi.y, w.y));
            }
        }
    }
}

// Stand-in for the Unity engine: Physics2D, trigger messages between overlapping 2D colliders.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Physics2D
    {
        // Pairs that overlapped at the last step, keyed by the two colliders' instance ids (lower first).
        static readonly Dictionary<(int, int), (Collider2D, Collider2D)> touching = new Dictionary<(int, int), (Collider2D, Collider2D)>();

        // Called by the frame loop after FixedUpdate. Active, enabled 2D colliders on different GameObjects that
        // overlap, at least one a trigger, get OnTriggerEnter2D(other) when they start to overlap and
        // OnTriggerExit2D(other) when they stop (or one is disabled or deactivated), on both GameObjects.
        // (The game adds no Rigidbody2D, so none is required.)
        internal static void StepTriggers()
        {
            var live = new List<(Collider2D, Vector2[])>();
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Collider2D c in go.GetComponents<Collider2D>())
                {
                    Vector2[] outline = c.enabled ? c.WorldOutline() : null;
                    if (outline != null) live.Add((c, outline));
                }
            }

            var now = new Dictionary<(int, int), (Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i].Item1, b = live[j].Item1;
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (ReferenceEquals(a.gameObject, b.gameObject)) continue;
                    if (!Overlap(live[i].Item2, live[j].Item2)) continue;
                    if (a.GetInstanceID() > b.GetInstanceID()) { Collider2D t = a; a = b; b = t; }
                    now[(a.GetInstanceID(), b.GetInstanceID())] = (a, b);
                }

            var ended = new List<(Collider2D, Collider2D)>();
            foreach (var pair in touching) if (!now.ContainsKey(pair.Key)) ended.Add(pair.Value);
            var started = new List<(Collider2D, Collider2D)>();
            foreach (var pair in now) if (!touching.ContainsKey(pair.Key)) started.Add(pair.Value);
            touching.Clear();
            foreach (var pair in now) touching[pair.Key] = pair.Value;

            foreach ((Collider2D a, Collider2D b) in ended)
                if (a && b) Send(a, b, "OnTriggerExit2D");
            foreach ((Collider2D a, Collider2D b) in started)
                if (a && b) Send(a, b, "OnTriggerEnter2D");
        }

        static void Send(Collider2D a, Collider2D b, string message)
        {
            a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
            if (a && b) b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
        }

        // Separating-axis test of two convex outlines; touching edges do not count.
        static bool Overlap(Vector2[] p, Vector2[] q)
        {
            return !Separated(p, q) && !Separated(q, p);
        }

        static bool Separated(Vector2[] edges, Vector2[] other)
        {
            for (int i = 0; i < edges.Length; i++)
            {
                Vector2 e = edges[(i + 1) % edges.Length] - edges[i];
                Vector2 n = new Vector2(-e.y, e.x);
                float minA = float.PositiveInfinity, maxA = float.NegativeInfinity, minB = float.PositiveInfinity, maxB = float.NegativeInfinity;
                foreach (Vector2 v in edges) { float d = v.x * n.x + v.y * n.y; if (d < minA) minA = d; if (d > maxA) maxA = d; }
                foreach (Vector2 v in other) { float d = v.x * n.x + v.y * n.y; if (d < minB) minB = d; if (d > maxB) maxB = d; }
                if (maxA <= minB || maxB <= minA) return true;
            }
            return false;
        }
    }
}

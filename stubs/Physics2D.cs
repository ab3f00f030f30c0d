// Stand-in for Unity's 2D physics: box colliders on a transform's world position and scale, point queries, and
// trigger contacts (Enter once, Stay while overlapping, Exit when they part) sent to the scripts of both objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal virtual bool Contains(Vector2 p) => false;
        internal virtual (Vector2 min, Vector2 max) Rect => (Vector2.zero, Vector2.zero);
        internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy && !gameObject.isAsset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override (Vector2 min, Vector2 max) Rect
        {
            get
            {
                Vector2 c = transform.TransformPoint(offset);
                var s = transform.lossyScale;
                var half = new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
                return (c - half, c + half);
            }
        }
        internal override bool Contains(Vector2 p) { var r = Rect; return p.x >= r.min.x && p.x <= r.max.x && p.y >= r.min.y && p.y <= r.max.y; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static IEnumerable<Collider2D> At(Vector2 point) =>
            Engine.colliders.Where(c => c.Live && c.Contains(point)).OrderBy(c => c.transform.position.z);

        /// <summary>
        /// The direction is ignored, so only colliders that contain the origin are hit. Unity casts
        /// a ray along the direction.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D { collider = At(origin).FirstOrDefault() };
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction) => At(origin).Select(c => new RaycastHit2D { collider = c }).ToArray();
        public static Collider2D[] OverlapPointAll(Vector2 point) => At(point).ToArray();

        static bool Overlap(Collider2D a, Collider2D b)
        {
            var (amin, amax) = a.Rect; var (bmin, bmax) = b.Rect;
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y;
        }

        internal static void StepContacts()
        {
            var live = Engine.colliders.Where(c => c.Live).ToArray();
            var now = new List<(Collider2D, Collider2D)>();
            // Trigger messages fire for any overlapping pair that includes a trigger, with no
            // Rigidbody2D needed. Unity needs a Rigidbody2D on at least one of the two objects.
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                    if ((live[i].isTrigger || live[j].isTrigger) && live[i].gameObject != live[j].gameObject && Overlap(live[i], live[j]))
                        now.Add((live[i], live[j]));
            var nowSet = new HashSet<(Collider2D, Collider2D)>(now);
            foreach (var pair in contacts.ToArray())
            {
                if (nowSet.Contains(pair)) continue;
                contacts.Remove(pair);
                if (pair.Item1.Live && pair.Item2.Live) Send(pair, "OnTriggerExit2D");
            }
            foreach (var pair in now)
            {
                if (!pair.Item1.Live || !pair.Item2.Live) continue;
                Send(pair, contacts.Add(pair) ? "OnTriggerEnter2D" : "OnTriggerStay2D");
            }
        }

        static void Send((Collider2D a, Collider2D b) pair, string message)
        {
            Engine.SendMessage(pair.a.gameObject, message, pair.b);
            if (pair.a.Live && pair.b.Live) Engine.SendMessage(pair.b.gameObject, message, pair.a);
        }
    }
}

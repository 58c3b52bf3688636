// Stand-in for the Unity engine's physics (PhysX is not here): a plain step over box colliders.
// Bodies get gravity and move by their velocity; a body's solid boxes are pushed out of static or
// kinematic ones along the axis of least overlap (losing speed along it, with ground friction when
// resting on top); two bodies push apart and share their speed along that axis by mass. Trigger
// and collision messages go to the scripts on both colliders' objects and their bodies' objects.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StandIn
{
    /// <summary>
    /// Stands in for Unity's physics engine over box colliders only. Step first moves every active,
    /// non-kinematic Rigidbody by gravity, drag, frozen axes and velocity. It then takes one Entry
    /// per running BoxCollider and sweeps along x for pairs, and Resolve pushes overlapping solid
    /// boxes apart along their axis of least overlap. Last, it takes the entries again and sweeps
    /// for pairs that a script listens to, so messages see the positions after the push. The
    /// touching set carries those pairs from one Step to the next, which is how enter, stay and
    /// exit are told apart, and Reset empties it. Raycast tests the same world boxes.
    /// </summary>
    public static class PhysicsStep
    {
        private const float gravity = 9.81f, friction = 0.6f * 9.81f, contact = 0.01f;
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        private struct Box
        {
            public Vector3 min, max;
            public bool Overlaps(Box o, float margin) =>
                min.x < o.max.x + margin && o.min.x < max.x + margin && min.y < o.max.y + margin &&
                o.min.y < max.y + margin && min.z < o.max.z + margin && o.min.z < max.z + margin;
        }

        internal static void Reset() => touching.Clear();

        /// <summary>The collider's box in the world: local box scaled, rotated, then boxed along the axes.</summary>
        private static Box Bounds(BoxCollider c)
        {
            var t = c.transform;
            Vector3 s = t.lossyScale, half = Vector3.Scale(c.size, s) / 2, center = t.position + t.rotation * Vector3.Scale(c.center, s);
            Vector3 min = center, max = center;
            for (int i = 0; i < 8; i++)
            {
                // Unlike Unity, which collides a rotated BoxCollider as an oriented box, this box
                // is the axis-aligned box around the eight rotated corners. A unit cube turned 45°
                // about y therefore reaches about ±0.71 along x and z instead of ±0.5.
                var corner = center + t.rotation * new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
                min = new Vector3(Math.Min(min.x, corner.x), Math.Min(min.y, corner.y), Math.Min(min.z, corner.z));
                max = new Vector3(Math.Max(max.x, corner.x), Math.Max(max.y, corner.y), Math.Max(max.z, corner.z));
            }
            return new Box { min = min, max = max };
        }

        private static Rigidbody Body(Collider c) => c.GetComponentInParent<Rigidbody>();

        private static bool Dynamic(Rigidbody b) => b != null && !b.isKinematic;

        /// <summary>An active collider with its body and its box in the world, taken once a pass.</summary>
        private sealed class Entry
        {
            public BoxCollider collider;
            public Rigidbody body;
            public bool dynamic, listens;
            public Box box;
        }

        private static List<Entry> Entries()
        {
            var list = new List<Entry>();
            foreach (var c in Engine.LiveComponents())
                if (c is BoxCollider box && !box.destroyed && box.Running)
                {
                    var body = Body(box);
                    bool listens = Listens(box.gameObject) || (body != null && Listens(body.gameObject));
                    list.Add(new Entry { collider = box, body = body, dynamic = Dynamic(body), listens = listens, box = Bounds(box) });
                }
            return list;
        }

        /// <summary>Whether a script on the object takes trigger or collision messages.</summary>
        private static bool Listens(GameObject go)
        {
            foreach (var c in go.components)
                if (c is MonoBehaviour && Array.Exists(messages, m => Engine.Has(c, m))) return true;
            return false;
        }

        private static readonly string[] messages = { "OnTriggerEnter", "OnTriggerStay", "OnTriggerExit", "OnCollisionEnter" };

        /// <summary>Sort and sweep along x: the pairs of different bodies (or a body and a static
        /// collider) whose boxes, grown by the margin, meet, where a body moves (to push apart) or a
        /// script listens (for messages, then in the colliders' creation order).</summary>
        private static List<(Entry a, Entry b)> Pairs(List<Entry> list, float margin, bool forMessages)
        {
            list.Sort((p, q) => p.box.min.x.CompareTo(q.box.min.x));
            var pairs = new List<(Entry, Entry)>();
            for (int i = 0; i < list.Count; i++)
                for (int j = i + 1; j < list.Count && list[j].box.min.x <= list[i].box.max.x + margin; j++)
                {
                    Entry a = list[i], b = list[j];
                    if (a.body == b.body || (forMessages ? !a.listens && !b.listens : !a.dynamic && !b.dynamic) || !a.box.Overlaps(b.box, margin)) continue;
                    pairs.Add(a.collider.order < b.collider.order ? (a, b) : (b, a));
                }
            if (forMessages) pairs.Sort((p, q) => p.Item1.collider.order != q.Item1.collider.order
                ? p.Item1.collider.order.CompareTo(q.Item1.collider.order) : p.Item2.collider.order.CompareTo(q.Item2.collider.order));
            return pairs;
        }

        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (var c in Engine.LiveComponents())
            {
                if (!(c is Rigidbody b) || b.destroyed || b.isKinematic || !b.gameObject.activeInHierarchy) continue;
                Vector3 v = b.velocity;
                if (b.useGravity) v.y -= gravity * dt;
                if (b.drag > 0) v = v * Math.Max(0, 1 - b.drag * dt);
                b.velocity = Frozen(b, v);
                b.transform.position += b.velocity * dt;
            }
            var entries = Entries();
            var byBody = new Dictionary<Rigidbody, List<Entry>>();
            foreach (var e in entries)
                if (e.dynamic)
                {
                    if (!byBody.TryGetValue(e.body, out var list)) byBody[e.body] = list = new List<Entry>();
                    list.Add(e);
                }
            foreach (var (a, b) in Pairs(entries, contact, false))
                Resolve(a, b, byBody);
            Messages(Pairs(Entries(), contact, true));
        }

        private static Vector3 Frozen(Rigidbody b, Vector3 v)
        {
            var f = b.constraints;
            return new Vector3((f & RigidbodyConstraints.FreezePositionX) != 0 ? 0 : v.x,
                (f & RigidbodyConstraints.FreezePositionY) != 0 ? 0 : v.y, (f & RigidbodyConstraints.FreezePositionZ) != 0 ? 0 : v.z);
        }

        /// <summary>Pushes two overlapping solid boxes apart; the moved bodies' boxes move along.</summary>
        private static void Resolve(Entry a, Entry b, Dictionary<Rigidbody, List<Entry>> byBody)
        {
            if (a.collider.isTrigger || b.collider.isTrigger) return;
            Box ba = a.box, bb = b.box;
            if (!ba.Overlaps(bb, 0)) return;
            Rigidbody ra = a.body, rb = b.body;
            // Axis of least overlap and the direction that moves a out of b.
            float[] push = { bb.max.x - ba.min.x, ba.max.x - bb.min.x, bb.max.y - ba.min.y, ba.max.y - bb.min.y, bb.max.z - ba.min.z, ba.max.z - bb.min.z };
            int best = 0;
            for (int k = 1; k < 6; k++) if (push[k] < push[best]) best = k;
            Vector3 axis = new Vector3(best / 2 == 0 ? 1 : 0, best / 2 == 1 ? 1 : 0, best / 2 == 2 ? 1 : 0) * (best % 2 == 0 ? 1 : -1);
            float depth = push[best];
            if (!b.dynamic) Separate(ra, axis, depth, byBody);
            else if (!a.dynamic) Separate(rb, -axis, depth, byBody);
            else
            {
                float share = rb.mass / (ra.mass + rb.mass);
                Move(ra, axis * (depth * share), byBody);
                Move(rb, -axis * (depth * (1 - share)), byBody);
                float va = Vector3.Dot(ra.velocity, axis), vb = Vector3.Dot(rb.velocity, axis);
                if (va - vb < 0)
                {
                    float common = (ra.mass * va + rb.mass * vb) / (ra.mass + rb.mass);
                    ra.velocity = Frozen(ra, ra.velocity + axis * (common - va));
                    rb.velocity = Frozen(rb, rb.velocity + axis * (common - vb));
                }
            }
        }

        private static void Move(Rigidbody body, Vector3 shift, Dictionary<Rigidbody, List<Entry>> byBody)
        {
            shift = Frozen(body, shift);
            body.transform.position += shift;
            foreach (var e in byBody[body])
            {
                e.box.min += shift;
                e.box.max += shift;
            }
        }

        /// <summary>Moves a body out of a solid it can't move, stops it along that axis; ground friction on top.</summary>
        private static void Separate(Rigidbody body, Vector3 axis, float depth, Dictionary<Rigidbody, List<Entry>> byBody)
        {
            Move(body, axis * depth, byBody);
            Vector3 v = body.velocity;
            float into = Vector3.Dot(v, axis);
            if (into < 0) v -= axis * into;
            if (axis.y > 0)
            {
                var flat = new Vector3(v.x, 0, v.z);
                float speed = flat.magnitude, slowed = Math.Max(0, speed - friction * Time.fixedDeltaTime);
                if (speed > 0) v = new Vector3(v.x * slowed / speed, v.y, v.z * slowed / speed);
            }
            body.velocity = v;
        }

        private static void Messages(List<(Entry a, Entry b)> pairs)
        {
            var now = new HashSet<(Collider, Collider)>();
            foreach (var (ea, eb) in pairs)
            {
                BoxCollider a = ea.collider, b = eb.collider;
                bool trigger = a.isTrigger || b.isTrigger;
                if (trigger && !ea.box.Overlaps(eb.box, 0)) continue;
                now.Add((a, b));
                bool entered = !touching.Contains((a, b));
                // Solid contacts only ever get OnCollisionEnter, on the first Step that a pair
                // touches. Unity also sends OnCollisionStay and OnCollisionExit, which this stub
                // never sends.
                if (trigger) Send(a, b, entered ? "OnTriggerEnter" : "OnTriggerStay", null);
                else if (entered) Send(a, b, "OnCollisionEnter", true);
            }
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && !a.destroyed && !b.destroyed) Send(a, b, "OnTriggerExit", null);
            touching = now;
        }

        private static void Send(Collider a, Collider b, string message, bool? collision)
        {
            Deliver(a, b, message, collision);
            Deliver(b, a, message, collision);
        }

        /// <summary>To the scripts on the collider's object and, if another, on its body's object.</summary>
        private static void Deliver(Collider self, Collider other, string message, bool? collision)
        {
            object arg = collision.HasValue ? new Collision { collider = other } : (object)other;
            Engine.SendToObject(self.gameObject, message, arg);
            var body = Body(self);
            if (body != null && body.gameObject != self.gameObject) Engine.SendToObject(body.gameObject, message, arg);
        }

        internal static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float nearest = float.MaxValue;
            foreach (var entry in Entries())
            {
                BoxCollider c = entry.collider;
                Box box = entry.box;
                // Because tmin starts at 0, a ray whose origin is inside a box hits it at the
                // origin with a zero normal. Unity's Physics.Raycast does not report a collider
                // that contains the ray's origin.
                float tmin = 0, tmax = float.MaxValue;
                Vector3 normal = Vector3.zero;
                bool missed = false;
                for (int k = 0; k < 3 && !missed; k++)
                {
                    float o = k == 0 ? ray.origin.x : k == 1 ? ray.origin.y : ray.origin.z;
                    float d = k == 0 ? ray.direction.x : k == 1 ? ray.direction.y : ray.direction.z;
                    float lo = k == 0 ? box.min.x : k == 1 ? box.min.y : box.min.z, hi = k == 0 ? box.max.x : k == 1 ? box.max.y : box.max.z;
                    if (Math.Abs(d) < 1e-8f) { missed = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    if (t1 > t2) (t1, t2) = (t2, t1);
                    if (t1 > tmin)
                    {
                        tmin = t1;
                        normal = new Vector3(k == 0 ? -Math.Sign(d) : 0, k == 1 ? -Math.Sign(d) : 0, k == 2 ? -Math.Sign(d) : 0);
                    }
                    tmax = Math.Min(tmax, t2);
                    missed = tmin > tmax;
                }
                if (missed || tmin >= nearest) continue;
                nearest = tmin;
                hit = new RaycastHit { point = ray.origin + ray.direction * tmin, normal = normal };
            }
            return nearest < float.MaxValue;
        }
    }
}

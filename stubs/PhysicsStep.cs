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
                var corner = center + t.rotation * new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
                min = new Vector3(Math.Min(min.x, corner.x), Math.Min(min.y, corner.y), Math.Min(min.z, corner.z));
                max = new Vector3(Math.Max(max.x, corner.x), Math.Max(max.y, corner.y), Math.Max(max.z, corner.z));
            }
            return new Box { min = min, max = max };
        }

        private static Rigidbody Body(Collider c) => c.GetComponentInParent<Rigidbody>();

        private static bool Dynamic(Rigidbody b) => b != null && !b.isKinematic;

        private static List<BoxCollider> Colliders()
        {
            var list = new List<BoxCollider>();
            foreach (var c in Engine.LiveComponents())
                if (c is BoxCollider box && !box.destroyed && box.Running) list.Add(box);
            return list;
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
            var colliders = Colliders();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    Resolve(colliders[i], colliders[j]);
            Messages(colliders);
        }

        private static Vector3 Frozen(Rigidbody b, Vector3 v)
        {
            var f = b.constraints;
            return new Vector3((f & RigidbodyConstraints.FreezePositionX) != 0 ? 0 : v.x,
                (f & RigidbodyConstraints.FreezePositionY) != 0 ? 0 : v.y, (f & RigidbodyConstraints.FreezePositionZ) != 0 ? 0 : v.z);
        }

        private static void Resolve(BoxCollider a, BoxCollider b)
        {
            if (a.isTrigger || b.isTrigger) return;
            Rigidbody ra = Body(a), rb = Body(b);
            if (ra == rb || (!Dynamic(ra) && !Dynamic(rb))) return;
            Box ba = Bounds(a), bb = Bounds(b);
            if (!ba.Overlaps(bb, 0)) return;
            // Axis of least overlap and the direction that moves a out of b.
            float[] push = { bb.max.x - ba.min.x, ba.max.x - bb.min.x, bb.max.y - ba.min.y, ba.max.y - bb.min.y, bb.max.z - ba.min.z, ba.max.z - bb.min.z };
            int best = 0;
            for (int k = 1; k < 6; k++) if (push[k] < push[best]) best = k;
            Vector3 axis = new Vector3(best / 2 == 0 ? 1 : 0, best / 2 == 1 ? 1 : 0, best / 2 == 2 ? 1 : 0) * (best % 2 == 0 ? 1 : -1);
            float depth = push[best];
            if (!Dynamic(rb)) Separate(ra, axis, depth);
            else if (!Dynamic(ra)) Separate(rb, -axis, depth);
            else
            {
                float share = rb.mass / (ra.mass + rb.mass);
                ra.transform.position += Frozen(ra, axis * (depth * share));
                rb.transform.position -= Frozen(rb, axis * (depth * (1 - share)));
                float va = Vector3.Dot(ra.velocity, axis), vb = Vector3.Dot(rb.velocity, axis);
                if (va - vb < 0)
                {
                    float common = (ra.mass * va + rb.mass * vb) / (ra.mass + rb.mass);
                    ra.velocity = Frozen(ra, ra.velocity + axis * (common - va));
                    rb.velocity = Frozen(rb, rb.velocity + axis * (common - vb));
                }
            }
        }

        /// <summary>Moves a body out of a solid it can't move, stops it along that axis; ground friction on top.</summary>
        private static void Separate(Rigidbody body, Vector3 axis, float depth)
        {
            body.transform.position += Frozen(body, axis * depth);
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

        private static void Messages(List<BoxCollider> colliders)
        {
            var now = new HashSet<(Collider, Collider)>();
            var boxes = new Dictionary<BoxCollider, Box>();
            foreach (var c in colliders) boxes[c] = Bounds(c);
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider a = colliders[i], b = colliders[j];
                    Rigidbody ra = Body(a), rb = Body(b);
                    if ((ra == null && rb == null) || ra == rb) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!boxes[a].Overlaps(boxes[b], trigger ? 0 : contact)) continue;
                    now.Add((a, b));
                    bool entered = !touching.Contains((a, b));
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
            foreach (var c in Colliders())
            {
                Box box = Bounds(c);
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
                hit = new RaycastHit { point = ray.origin + ray.direction * tmin, normal = normal, collider = c };
            }
            return nearest < float.MaxValue;
        }
    }
}

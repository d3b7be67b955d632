// Stand-in for Unity's 2D physics, plain: colliders as circles and boxes without rotation, trigger
// messages (OnTriggerEnter2D, OnTriggerStay2D, OnTriggerExit2D) and bodies that move by their velocity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;

        internal Vector2 center => (Vector2)transform.position + offset;
        /// <summary>Half the size of the box that the collider is taken as.</summary>
        internal virtual Vector2 extents => Vector2.zero;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 extents => size * 0.5f;
    }

    /// <summary>Taken as a box of the given size.</summary>
    public class PolygonCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 extents => size * 0.5f;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1;

        /// <summary>A force applied over one physics step of 0.02 s to a body of mass 1.</summary>
        public void AddForce(Vector2 force) => velocity += force * 0.02f;

        internal void Move(float deltaTime)
        {
            velocity += Physics2D.gravity * gravityScale * deltaTime;
            transform.position += (Vector3)(velocity * deltaTime);
            transform.Rotate(0, 0, angularVelocity * deltaTime);
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Simulate(float deltaTime)
        {
            var colliders = new List<Collider2D>();
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Rigidbody2D body) body.Move(deltaTime);
                        else if (c is Collider2D collider && collider.enabled) colliders.Add(collider);
            var touching = new HashSet<(Collider2D, Collider2D)>();
            // Every overlapping pair that is not related gets trigger messages here, with no
            // isTrigger check and no Rigidbody2D needed; in Unity, one collider of the pair must
            // be a trigger and one must have a Rigidbody2D, or no trigger message is sent.
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (Overlap(colliders[i], colliders[j]) && !Related(colliders[i].transform, colliders[j].transform))
                        touching.Add((colliders[i], colliders[j]));
            HashSet<(Collider2D, Collider2D)> before = contacts;
            contacts = touching;
            foreach ((Collider2D a, Collider2D b) in touching)
                Message(a, b, before.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            // No OnTriggerExit2D is sent when either collider has been destroyed or disabled, or
            // its object deactivated; Unity, with Physics2D.callbacksOnDisable on by default,
            // still sends the exit when a collider is disabled or deactivated.
            foreach ((Collider2D a, Collider2D b) in before)
                if (!touching.Contains((a, b)) && Live(a) && Live(b)) Message(a, b, "OnTriggerExit2D");
        }

        static bool Live(Collider2D c) => c.alive && c.enabled && c.gameObject.activeInHierarchy;

        /// <summary>Colliders of one object or of an object and its parts don't trigger each other.</summary>
        static bool Related(Transform a, Transform b)
        {
            for (Transform t = a; t is not null; t = t.parentTransform) if (t == b) return true;
            for (Transform t = b.parentTransform; t is not null; t = t.parentTransform) if (t == a) return true;
            return false;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector2 d = a.center - b.center;
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
                return d.sqrMagnitude < (ca.radius + cb.radius) * (ca.radius + cb.radius);
            if (a is CircleCollider2D circle) return CircleBox(d, circle.radius, b.extents);
            if (b is CircleCollider2D other) return CircleBox(d, other.radius, a.extents);
            return Math.Abs(d.x) < a.extents.x + b.extents.x && Math.Abs(d.y) < a.extents.y + b.extents.y;
        }

        static bool CircleBox(Vector2 d, float radius, Vector2 extents)
        {
            float dx = Math.Max(Math.Abs(d.x) - extents.x, 0), dy = Math.Max(Math.Abs(d.y) - extents.y, 0);
            return dx * dx + dy * dy < radius * radius;
        }

        static void Message(Collider2D a, Collider2D b, string message)
        {
            Tell(a, b, message);
            Tell(b, a, message);
        }

        static void Tell(Collider2D self, Collider2D other, string message)
        {
            foreach (Component c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour b && self.alive && self.gameObject.activeInHierarchy) Engine.Send(b, message, other);
        }
    }
}

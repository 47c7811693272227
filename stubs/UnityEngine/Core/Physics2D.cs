// Stand-in for the Unity engine: 2D physics. Box and circle colliders, Rigidbody2D moved in the
// fixed step, and trigger contacts (OnTriggerEnter2D / Stay2D / Exit2D) between colliders when
// one side has a Rigidbody2D and one side is a trigger.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal Rigidbody2D FindRigidbody()
        {
            for (Transform t = transform; t != null; t = t.parentTransform)
            {
                Rigidbody2D body = t.owner.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    return body;
                }
            }
            return null;
        }

        internal Vector2 WorldCenter()
        {
            Vector3 c = transform.TransformPoint(new Vector3(offset.x, offset.y, 0f));
            return new Vector2(c.x, c.y);
        }

        internal virtual Vector2 HalfExtents()
        {
            return new Vector2(0f, 0f);
        }

        internal virtual float Radius()
        {
            return 0f;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override Vector2 HalfExtents()
        {
            Vector3 s = transform.lossyScale;
            return new Vector2(Math.Abs(size.x * s.x) / 2f, Math.Abs(size.y * s.y) / 2f);
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float Radius()
        {
            Vector3 s = transform.lossyScale;
            return Math.Abs(radius) * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float mass = 1f;
        public bool isKinematic;
        private Vector2 force;

        public void AddForce(Vector2 value, ForceMode2D mode)
        {
            if (mode == ForceMode2D.Force)
            {
                force += value;
            }
            else
            {
                velocity += new Vector2(value.x / mass, value.y / mass);
            }
        }

        internal void Step(float dt)
        {
            if (!isKinematic)
            {
                // Gravity is a fixed 9.81 downward in this stub. Unity takes it from the settable
                // Physics2D.gravity, whose default is (0, -9.81).
                velocity = new Vector2(velocity.x + force.x / mass * dt, velocity.y + (force.y / mass - 9.81f * gravityScale) * dt);
            }
            force = new Vector2(0f, 0f);
            transform.position += new Vector3(velocity.x * dt, velocity.y * dt, 0f);
        }
    }

    internal static class Physics2DWorld
    {
        private struct Shape
        {
            public Collider2D collider;
            public Rigidbody2D body;
            public Vector2 center;
            public Vector2 half;
            public float radius;
            public bool circle;
            public float cos, sin;
            public float minX, maxX, minY, maxY;
        }

        private static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset()
        {
            contacts = new HashSet<(Collider2D, Collider2D)>();
        }

        internal static void Step(List<Component> live, float dt)
        {
            List<Rigidbody2D> bodies = new List<Rigidbody2D>();
            List<Shape> shapes = new List<Shape>();
            foreach (Component c in live)
            {
                if (c.destroyed || c.owner == null || !c.owner.activeInHierarchy)
                {
                    continue;
                }
                if (c is Rigidbody2D body)
                {
                    bodies.Add(body);
                }
            }
            foreach (Rigidbody2D body in bodies)
            {
                body.Step(dt);
            }
            foreach (Component c in live)
            {
                if (c is Collider2D col && !col.destroyed && col.isActiveAndEnabled)
                {
                    shapes.Add(MakeShape(col));
                }
            }
            shapes.Sort((a, b) => a.minX.CompareTo(b.minX));
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < shapes.Count; i++)
            {
                Shape a = shapes[i];
                for (int j = i + 1; j < shapes.Count && shapes[j].minX <= a.maxX; j++)
                {
                    Shape b = shapes[j];
                    if (b.minY > a.maxY || b.maxY < a.minY)
                    {
                        continue;
                    }
                    if (a.body == null && b.body == null || ReferenceEquals(a.body, b.body))
                    {
                        continue;
                    }
                    // Pairs where neither collider is a trigger are dropped. This stub never
                    // pushes solid bodies apart and sends no OnCollisionEnter2D, OnCollisionStay2D
                    // or OnCollisionExit2D, while Unity resolves such contacts and reports them as
                    // collisions.
                    if (!a.collider.isTrigger && !b.collider.isTrigger)
                    {
                        continue;
                    }
                    if (Overlap(a, b))
                    {
                        now.Add(Key(a.collider, b.collider));
                    }
                }
            }
            List<(Collider2D, Collider2D)> ordered = new List<(Collider2D, Collider2D)>(now);
            ordered.Sort((x, y) => x.Item1.instanceId != y.Item1.instanceId ? x.Item1.instanceId.CompareTo(y.Item1.instanceId) : x.Item2.instanceId.CompareTo(y.Item2.instanceId));
            foreach ((Collider2D a, Collider2D b) in ordered)
            {
                string message = contacts.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Send(a, b, message);
            }
            List<(Collider2D, Collider2D)> ended = new List<(Collider2D, Collider2D)>(contacts);
            ended.Sort((x, y) => x.Item1.instanceId != y.Item1.instanceId ? x.Item1.instanceId.CompareTo(y.Item1.instanceId) : x.Item2.instanceId.CompareTo(y.Item2.instanceId));
            foreach ((Collider2D a, Collider2D b) in ended)
            {
                if (!now.Contains((a, b)))
                {
                    Send(a, b, "OnTriggerExit2D");
                }
            }
            contacts = now;
        }

        private static (Collider2D, Collider2D) Key(Collider2D a, Collider2D b)
        {
            return a.instanceId <= b.instanceId ? (a, b) : (b, a);
        }

        private static void Send(Collider2D a, Collider2D b, string message)
        {
            if (a.destroyed || b.destroyed)
            {
                if (message != "OnTriggerExit2D")
                {
                    return;
                }
            }
            if (!a.destroyed && a.owner != null)
            {
                UnityStandIn.Engine.SendToObject(a.owner, message, b);
            }
            if (!b.destroyed && b.owner != null)
            {
                UnityStandIn.Engine.SendToObject(b.owner, message, a);
            }
        }

        private static Shape MakeShape(Collider2D col)
        {
            Shape s = new Shape();
            s.collider = col;
            s.body = col.FindRigidbody();
            s.center = col.WorldCenter();
            float angle = col.transform.rotation.eulerAngles.z * Mathf.Deg2Rad;
            s.cos = (float)Math.Cos(angle);
            s.sin = (float)Math.Sin(angle);
            if (col is CircleCollider2D)
            {
                s.circle = true;
                s.radius = col.Radius();
                s.minX = s.center.x - s.radius;
                s.maxX = s.center.x + s.radius;
                s.minY = s.center.y - s.radius;
                s.maxY = s.center.y + s.radius;
            }
            else
            {
                s.half = col.HalfExtents();
                float ex = Math.Abs(s.cos) * s.half.x + Math.Abs(s.sin) * s.half.y;
                float ey = Math.Abs(s.sin) * s.half.x + Math.Abs(s.cos) * s.half.y;
                s.minX = s.center.x - ex;
                s.maxX = s.center.x + ex;
                s.minY = s.center.y - ey;
                s.maxY = s.center.y + ey;
            }
            return s;
        }

        private static bool Overlap(Shape a, Shape b)
        {
            if (a.circle && b.circle)
            {
                float dx = a.center.x - b.center.x, dy = a.center.y - b.center.y;
                float r = a.radius + b.radius;
                return dx * dx + dy * dy <= r * r;
            }
            if (a.circle)
            {
                return CircleBox(a, b);
            }
            if (b.circle)
            {
                return CircleBox(b, a);
            }
            return BoxBox(a, b) && BoxBox(b, a);
        }

        private static bool CircleBox(Shape circle, Shape box)
        {
            float dx = circle.center.x - box.center.x, dy = circle.center.y - box.center.y;
            float lx = dx * box.cos + dy * box.sin;
            float ly = -dx * box.sin + dy * box.cos;
            float cx = Math.Clamp(lx, -box.half.x, box.half.x);
            float cy = Math.Clamp(ly, -box.half.y, box.half.y);
            float ox = lx - cx, oy = ly - cy;
            return ox * ox + oy * oy <= circle.radius * circle.radius;
        }

        // Separating-axis test on the axes of a against box b.
        private static bool BoxBox(Shape a, Shape b)
        {
            float[][] axes = { new[] { a.cos, a.sin }, new[] { -a.sin, a.cos } };
            float dx = b.center.x - a.center.x, dy = b.center.y - a.center.y;
            for (int i = 0; i < 2; i++)
            {
                float ax = axes[i][0], ay = axes[i][1];
                float distance = Math.Abs(dx * ax + dy * ay);
                float ra = i == 0 ? a.half.x : a.half.y;
                float rb = b.half.x * Math.Abs(b.cos * ax + b.sin * ay) + b.half.y * Math.Abs(-b.sin * ax + b.cos * ay);
                if (distance > ra + rb)
                {
                    return false;
                }
            }
            return true;
        }
    }
}

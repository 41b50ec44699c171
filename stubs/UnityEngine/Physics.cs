// Stand-in for the Unity engine: box colliders, contacts between them, and scene queries.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box: center and size around its transform's position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min { get { return transform.position + center - size / 2; } }
        internal Vector3 max { get { return transform.position + center + size / 2; } }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public static class Physics
    {
        /// <summary>Pairs (self, other) whose boxes overlapped at the last frame.</summary>
        internal static readonly HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return OverlapSphere(position, radius, ~0);
        }

        /// <summary>The colliders whose box the sphere reaches, on the mask's layers.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Boxes().Where(b => (layerMask & (1 << b.gameObject.layer)) != 0 && Vector3.Distance(position, Closest(b, position)) <= radius).ToArray<Collider>();
        }

        /// <summary>Whether the ray meets a box within maxDistance; a box that holds the ray's start is left out.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            direction = direction.normalized;
            foreach (BoxCollider box in Boxes())
            {
                if (Closest(box, origin) == origin) continue;
                float near = 0, far = maxDistance;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    if (Math.Abs(direction[axis]) < 1e-6f)
                    {
                        if (origin[axis] < box.min[axis] || origin[axis] > box.max[axis]) far = -1;
                        continue;
                    }
                    float first = (box.min[axis] - origin[axis]) / direction[axis];
                    float second = (box.max[axis] - origin[axis]) / direction[axis];
                    near = Math.Max(near, Math.Min(first, second));
                    far = Math.Min(far, Math.Max(first, second));
                }
                if (near <= far) return true;
            }
            return false;
        }

        /// <summary>Sends OnCollisionEnter (OnTriggerEnter where either box is a trigger) when two
        /// boxes begin to overlap, and OnCollisionExit (OnTriggerExit) when they part.</summary>
        internal static void SendContacts()
        {
            // Unity sends contact messages only when at least one of the two objects has a
            // Rigidbody. Here any two overlapping boxes on active objects get them. Each order of
            // a pair is its own entry, so both sides are told.
            List<BoxCollider> boxes = Boxes().ToList();
            foreach (BoxCollider self in boxes)
            {
                foreach (BoxCollider other in boxes)
                {
                    if (self.gameObject != other.gameObject && Overlap(self, other) && contacts.Add((self, other)))
                        Send(self, other, "Enter");
                }
            }
            foreach ((BoxCollider self, BoxCollider other) in contacts.ToList())
            {
                if (boxes.Contains(self) && boxes.Contains(other) && Overlap(self, other)) continue;
                contacts.Remove((self, other));
                if (boxes.Contains(self)) Send(self, other, "Exit");
            }
        }

        static void Send(BoxCollider self, BoxCollider other, string phase)
        {
            bool trigger = self.isTrigger || other.isTrigger;
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (trigger) behaviour.Call("OnTrigger" + phase, other);
                else behaviour.Call("OnCollision" + phase, new Collision { gameObject = other.gameObject });
            }
        }

        static IEnumerable<BoxCollider> Boxes()
        {
            return Engine.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<BoxCollider>());
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            for (int axis = 0; axis < 3; axis++)
            {
                if (a.max[axis] <= b.min[axis] || b.max[axis] <= a.min[axis]) return false;
            }
            return true;
        }

        static Vector3 Closest(BoxCollider box, Vector3 point)
        {
            Vector3 min = box.min, max = box.max;
            return new Vector3(Math.Clamp(point.x, min.x, max.x), Math.Clamp(point.y, min.y, max.y), Math.Clamp(point.z, min.z, max.z));
        }
    }
}

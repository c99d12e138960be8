// Stand-in for the Unity engine: 2D physics. Bodies hold what the scripts set and nothing
// integrates; the host reports contacts through Engine.Trigger and Engine.Collide.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CapsuleCollider2D : Collider2D
    {
    }

    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic
    }

    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePosition = 3,
        FreezeRotation = 4
    }

    public struct ContactFilter2D
    {
        public float minNormalAngle;
        public float maxNormalAngle;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }
    }

    public class Rigidbody2D : Component
    {
        internal int Contacts;

        public Vector2 velocity;
        public RigidbodyType2D bodyType;
        /// <summary>
        /// A separate field here; in Unity isKinematic reads and sets bodyType, so the two always
        /// agree.
        /// </summary>
        public bool isKinematic;
        public RigidbodyConstraints2D constraints;
        public float gravityScale = 1;
        public bool simulated = true;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        public void MovePosition(Vector2 position)
        {
            // Moves the transform at once here, while Unity moves the body during the next physics
            // step.
            this.position = position;
        }

        // Mass 1: the force acts over this frame's time.
        public void AddForce(Vector2 force)
        {
            velocity = velocity + force * Time.deltaTime;
        }

        // True while the host has the body in a collision.
        public bool IsTouching(ContactFilter2D contactFilter)
        {
            // The filter is ignored here; Unity counts only contacts that pass it.
            return Contacts > 0;
        }
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        // Tests the ray against the active colliders on the mask, each a box of its transform's
        // position and scale; the nearest hit wins.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float length = Vector2.Distance(direction, new Vector2(0, 0));
            float best = distance;
            foreach (GameObject go in Engine.Objects)
            {
                Collider2D collider = go.GetComponent<Collider2D>();
                if (collider == null || !collider.enabled || !go.InScene || !go.ActiveInHierarchy || (layerMask & (1 << go.layer)) == 0)
                {
                    continue;
                }
                Vector3 center = go.transform.position;
                Vector3 size = go.transform.localScale;
                float enter = 0;
                float exit = best;
                bool missed = false;
                for (int axis = 0; axis < 2; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y;
                    float d = (axis == 0 ? direction.x : direction.y) / length;
                    float c = axis == 0 ? center.x : center.y;
                    float half = Math.Abs(axis == 0 ? size.x : size.y) / 2;
                    if (Math.Abs(d) < 1e-9f)
                    {
                        missed |= o < c - half || o > c + half;
                        continue;
                    }
                    float t1 = (c - half - o) / d;
                    float t2 = (c + half - o) / d;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (!missed && enter <= exit)
                {
                    best = enter;
                    hit.collider = collider;
                }
            }
            return hit;
        }
    }
}

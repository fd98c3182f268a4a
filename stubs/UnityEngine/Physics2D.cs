// A stand-in for the Unity engine, not Unity's code: 2D physics with no simulation. Colliders are
// boxes around their transform's position; ray casts and trigger contacts follow the boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;

        internal virtual Vector2 Size => new Vector2(0, 0);
        Vector2 Center => (Vector2)transform.position + offset;

        internal bool Overlaps(Collider2D other)
        {
            Vector2 distance = Center - other.Center, reach = (Size + other.Size) / 2;
            return Math.Abs(distance.x) < reach.x && Math.Abs(distance.y) < reach.y;
        }

        // Whether the segment meets the box; one that starts inside it does.
        internal bool Crosses(Vector2 from, Vector2 to)
        {
            Vector2 min = Center - Size / 2, max = Center + Size / 2;
            float enter = 0, exit = 1;
            for (int axis = 0; axis < 2; axis++)
            {
                float start = from[axis], step = to[axis] - start;
                if (step == 0)
                {
                    if (start < min[axis] || start > max[axis]) return false;
                    continue;
                }
                float near = (min[axis] - start) / step, far = (max[axis] - start) / step;
                enter = Math.Max(enter, Math.Min(near, far));
                exit = Math.Min(exit, Math.Max(near, far));
            }
            return enter <= exit;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Size => size;
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Size => size;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 Size => new Vector2(2 * radius, 2 * radius);
    }

    public struct RaycastHit2D
    {
        /// <summary>
        /// Carries only the collider, while Unity's hit also gives the point, normal and distance.
        /// </summary>
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 end = origin + direction.normalized * distance;
            foreach (Collider2D c in Engine.Colliders())
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Crosses(origin, end)) return new RaycastHit2D { collider = c };
            return default;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public struct LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            ["Default"] = 0, ["TransparentFX"] = 1, ["Ignore Raycast"] = 2, ["Water"] = 4, ["UI"] = 5,
        };
        static int nextUserLayer = 8;

        // Any name that is not built in gets the next free user layer, the same every time.
        public static int NameToLayer(string layerName)
        {
            // Unity gives -1 for a layer name the project does not define; here every name gets a
            // number.
            if (!layers.TryGetValue(layerName, out int layer)) layers[layerName] = layer = nextUserLayer++;
            return layer;
        }
    }

    public enum ForceMode2D { Force, Impulse }

    public enum RigidbodyConstraints2D { None, FreezePositionY, FreezeAll }

    /// <summary>
    /// Keeps its forces as velocity; nothing moves the body.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1, mass = 1, drag;
        public RigidbodyConstraints2D constraints;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
            => velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.deltaTime;
    }
}

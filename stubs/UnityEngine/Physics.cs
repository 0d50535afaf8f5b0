// Plain stand-in for the Unity engine: 2D bodies and box colliders, with no collision detection.
// Bodies move on each fixed step (Host.Step); contacts are delivered by the host's part.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;
        public RigidbodyConstraints2D constraints;
        public float gravityScale = 1;

        /// <summary>A continuous force over one fixed step, on a mass of 1.</summary>
        public void AddForce(Vector2 force) => velocity += force * Time.fixedDeltaTime;

        /// <summary>
        /// The body is moved at once, while Unity moves it during the next physics step.
        /// </summary>
        public void MovePosition(Vector2 position) =>
            transform.position = new Vector3(position.x, position.y, transform.position.z);

        internal void Step(float dt)
        {
            if (bodyType == RigidbodyType2D.Static) return;
            if (bodyType == RigidbodyType2D.Dynamic) velocity += Physics2D.gravity * gravityScale * dt;
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) velocity.x = 0;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) velocity.y = 0;
            transform.position += (Vector3)(velocity * dt);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Contains(Vector2 point, float margin)
        {
            Vector3 center = transform.position, scale = transform.lossyScale;
            return Math.Abs(point.x - center.x) <= Math.Abs(size.x * scale.x) / 2 + margin
                && Math.Abs(point.y - center.y) <= Math.Abs(size.y * scale.y) / 2 + margin;
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct LayerMask
    {
        int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct RaycastHit2D
    {
        internal Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        internal static readonly Vector2 gravity = new Vector2(0, -9.81f);

        static BoxCollider2D[] Colliders(int layerMask) => Host.Active().SelectMany(go => go.components).OfType<BoxCollider2D>()
            .Where(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0).ToArray();

        /// <summary>Colliders whose box comes within radius of the point (the box grown by the radius).</summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) =>
            Colliders(layerMask).Where(c => c.Contains(point, radius)).ToArray();

        /// <summary>The first box met along the ray, sampled every hundredth of its length.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            Vector2 step = direction.magnitude == 0 ? new Vector2() : direction / direction.magnitude * distance;
            BoxCollider2D[] colliders = Colliders(~(1 << 2));
            for (int i = 0; i <= 100; i++)
            {
                Vector2 point = origin + step * (i / 100f);
                BoxCollider2D hit = colliders.FirstOrDefault(c => c.Contains(point, 0));
                if (hit != null) return new RaycastHit2D { collider = hit };
            }
            return new RaycastHit2D();
        }
    }
}

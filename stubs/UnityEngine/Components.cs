// Stand-in for the Unity engine: the built-in components, attributes, time, keys and cursor that the
// game's scripts use. Physics is plain: see Host.Step.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color { get; set; } = Color.white;
    }

    public enum RigidbodyType2D
    {
        Dynamic,
        Static
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public RigidbodyType2D bodyType { get; set; }

        // Mass is 1: the force over one step is added to the velocity.
        public void AddForce(Vector2 force) =>
            velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        public override Bounds bounds => new Bounds(transform.position, size);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        public override Bounds bounds => new Bounds(transform.position, new Vector2(radius * 2, radius * 2));
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D collider) => this.collider = collider;

        public Collider2D collider { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored: AddComponent in this stub adds no required component, unlike Unity,
        /// which adds it.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 here, unlike Unity, where deltaTime is the measured length of the last
        /// frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public enum KeyCode
    {
        W,
        A,
        S,
        D,
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.held.Contains(key);
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }
}

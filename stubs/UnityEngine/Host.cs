// Stand-in for the Unity engine: the host's part. It holds the scene and the keys, sets the fields
// that a scene file would set in the Inspector, and runs the player loop with plain 2D physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        /// <summary>
        /// Seeded with 0, so every run, and every test after Clear, draws the same numbers, unlike
        /// Unity's Random.
        /// </summary>
        internal static System.Random random = new System.Random(0);
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public static void Clear()
        {
            objects.Clear();
            held.Clear();
            contacts.Clear();
            random = new System.Random(0);
        }

        // An object kept out of the scene, as a prefab is: it gets no messages and is never found.
        public static GameObject Prefab()
        {
            var prefab = new GameObject(false);
            prefab.AddComponent<Transform>();
            return prefab;
        }

        public static void Set(Object target, string field, object value)
        {
            FieldInfo f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f == null || !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
                throw new ArgumentException(target.GetType().Name + " has no serialized field " + field);
            f.SetValue(target, value);
        }

        public static void Hold(params KeyCode[] keys)
        {
            held.Clear();
            held.UnionWith(keys);
        }

        public static List<T> All<T>() => objects.ToList().SelectMany(go => go.components.OfType<T>()).ToList();

        /// <summary>
        /// Each frame here sends exactly one FixedUpdate and one Update, unlike Unity, whose
        /// FixedUpdate runs on its own fixed clock, zero or more times a frame.
        /// </summary>
        public static void Frame()
        {
            List<MonoBehaviour> fresh;
            while ((fresh = All<MonoBehaviour>().Where(s => !s.started).ToList()).Count > 0)
                foreach (MonoBehaviour s in fresh)
                {
                    s.started = true;
                    Send(s, "Start");
                }
            All<MonoBehaviour>().ForEach(s => Send(s, "FixedUpdate"));
            Step();
            All<MonoBehaviour>().Where(s => s.started).ToList().ForEach(s => Send(s, "Update"));
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
                Frame();
        }

        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            Type type = script.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo m))
                messages[(type, message)] = m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && script)
                m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static void Tell(Collider2D a, Collider2D b, string message)
        {
            bool collision = message == "OnCollisionEnter2D";
            a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => Send(s, message, collision ? new Collision2D(b) : b));
            b.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => Send(s, message, collision ? new Collision2D(a) : a));
        }

        // Dynamic bodies move by their velocity; overlapping colliders of two objects touch.
        static void Step()
        {
            foreach (Rigidbody2D rb in All<Rigidbody2D>().Where(rb => rb.bodyType == RigidbodyType2D.Dynamic))
                rb.transform.position += (Vector3)rb.velocity * Time.deltaTime;

            List<Collider2D> colliders = All<Collider2D>();
            var now = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].gameObject != colliders[j].gameObject && Overlap(colliders[i], colliders[j]))
                        now.Add((colliders[i], colliders[j]));

            // Solid pairs only get OnCollisionEnter2D here. They are not pushed apart and get no
            // OnCollisionStay2D or OnCollisionExit2D, unlike in Unity.
            foreach ((Collider2D a, Collider2D b) in now)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                if (!contacts.Contains((a, b)))
                    Tell(a, b, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
                if (trigger)
                    Tell(a, b, "OnTriggerStay2D");
            }
            foreach ((Collider2D a, Collider2D b) in contacts.Except(now).Where(p => p.Item1.isTrigger || p.Item2.isTrigger))
                Tell(a, b, "OnTriggerExit2D");
            contacts = new HashSet<(Collider2D, Collider2D)>(now);
        }

        /// <summary>
        /// Collider offsets and box rotation are ignored here, unlike in Unity.
        /// </summary>
        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 d = b.transform.position - a.transform.position;
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
                return d.x * d.x + d.y * d.y < (ca.radius + cb.radius) * (ca.radius + cb.radius);
            if (a is BoxCollider2D ba && b is BoxCollider2D bb)
                return Math.Abs(d.x) < (ba.size.x + bb.size.x) / 2 && Math.Abs(d.y) < (ba.size.y + bb.size.y) / 2;
            var circle = a as CircleCollider2D ?? (CircleCollider2D)b;
            var box = (BoxCollider2D)(circle == a ? b : a);
            float dx = Math.Max(Math.Abs(d.x) - box.size.x / 2, 0), dy = Math.Max(Math.Abs(d.y) - box.size.y / 2, 0);
            return dx * dx + dy * dy < circle.radius * circle.radius;
        }
    }
}

// Stand-in for the Unity engine: objects, components and scripts. Only the members the game's
// scripts call; there is no hierarchy of children, so an object's children are the object itself.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            T clone = Clone(original);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        /// <summary>
        /// The clone is not parented here, unlike in Unity, which makes it a child of parent; it
        /// only takes parent's position plus the original's.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Component
        {
            T clone = Clone(original);
            clone.transform.position = parent.position + original.transform.position;
            return clone;
        }

        /// <summary>
        /// Destroy acts at once here: the object leaves Host's list immediately, unlike in Unity,
        /// which destroys it at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                go.components.ForEach(c => c.destroyed = true);
                Host.objects.Remove(go);
            }
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Host.objects)
                if (go.GetComponent<T>() is T found)
                    return found;
            return null;
        }

        // Copies the object with its components; fields that point inside the original point at the copy.
        static T Clone<T>(T original) where T : Component
        {
            GameObject copy = new GameObject(true);
            var map = new Dictionary<Object, Object> { [original.gameObject] = copy };
            foreach (Component c in original.gameObject.components)
            {
                // Fields are copied shallowly, so an array or list field is shared by the original
                // and the copy, unlike in Unity, which copies serialized arrays and lists.
                var clone = (Component)c.MemberwiseClone();
                if (clone is MonoBehaviour script)
                    script.started = false;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Component clone in copy.components)
                for (System.Type t = clone.GetType(); t != null; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(clone) is Object o && map.TryGetValue(o, out Object to))
                            f.SetValue(clone, to);
            return (T)map[original];
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject() : this(true)
        {
            AddComponent<Transform>();
        }

        internal GameObject(bool inScene)
        {
            if (inScene)
                Host.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { owner = this };
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T GetComponentInChildren<T>() => owner.GetComponent<T>();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    // Rotation is about z alone, as in this 2D game.
    public class Transform : Component
    {
        float angle;

        public Vector3 position { get; set; }

        public Quaternion rotation
        {
            get => Quaternion.AngleAxis(angle, Vector3.forward);
            set => angle = value.angle;
        }

        public Vector3 right => new Vector3(System.MathF.Cos(angle * Mathf.Deg2Rad), System.MathF.Sin(angle * Mathf.Deg2Rad), 0);
        public Vector3 up => new Vector3(-System.MathF.Sin(angle * Mathf.Deg2Rad), System.MathF.Cos(angle * Mathf.Deg2Rad), 0);

        public void Rotate(float x, float y, float z) => angle += z;
        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
    }
}

// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour): only what the game's scripts call, behaving as Unity does for them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the object, its components with their field values and its children into the loaded
        // scene; an active copy wakes at once.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is not used here, unlike Unity, which gives the copy this
            // rotation.
            GameObject copy = Copy(original, null);
            copy.transform.position = position;
            Engine.Wake(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name + (parent == null ? "(Clone)" : ""));
            copy.tag = original.tag;
            copy.transform.parent = parent;
            copy.transform.position = original.transform.position;
            foreach (Component part in original.components.Skip(1))
            {
                Component made = (Component)Activator.CreateInstance(part.GetType());
                for (Type type = part.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    // Every instance field from the script's own type up to, but not including,
                    // Component is copied, private and non-serialized ones too. Unity's
                    // Instantiate copies only serialized fields.
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        field.SetValue(made, field.GetValue(part));
                    }
                }
                copy.Attach(made);
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            copy.self = original.self;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true, inScene;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.Add(this);
        }

        public bool activeSelf => self;
        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // The old Unity property: reads activeInHierarchy, writes through SetActive.
        public bool active
        {
            get => activeInHierarchy;
            set => SetActive(value);
        }

        public void SetActive(bool value)
        {
            self = value;
            Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T part = new T();
            // Unity's serializer gives every public list, array and string field an empty value.
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.GetValue(part) == null && (field.FieldType == typeof(string) || field.FieldType.IsArray || typeof(IList).IsAssignableFrom(field.FieldType)))
                {
                    field.SetValue(part, field.FieldType == typeof(string) ? "" : Activator.CreateInstance(field.FieldType, field.FieldType.IsArray ? new object[] { 0 } : null));
                }
            }
            Attach(part);
            Engine.Wake(this);
            return part;
        }

        internal void Attach(Component part)
        {
            part.gameObject = this;
            components.Add(part);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        // Depth first, this object included; objects switched off are left out, as in Unity.
        public T[] GetComponentsInChildren<T>()
        {
            if (!self)
            {
                return new T[0];
            }
            return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);

        // Calls the named method, with the value when one is given, on every script of this object.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Call(script, methodName, value == null ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal bool awoken, started;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public sealed class Transform : Component
    {
        Vector3 place;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        // The world position; children move along with their parent.
        public Vector3 position
        {
            get => place;
            set
            {
                Vector3 move = value - place;
                place = value;
                foreach (Transform child in children)
                {
                    child.position += move;
                }
            }
        }

        public Transform parent
        {
            get => up;
            set
            {
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
            }
        }

        /// <summary>
        /// Only a direct child with exactly this name is found, unlike Unity, where the name may
        /// also be a path such as "a/b".
        /// </summary>
        public Transform FindChild(string name) => children.FirstOrDefault(child => child.gameObject.name == name);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the named coroutine method of this script up to its first yield.
        public void StartCoroutine(string methodName)
        {
            Engine.Resume(this, (IEnumerator)Engine.Call(this, methodName, null));
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

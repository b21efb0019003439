// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): a plain replacement that lets the game's scripts run outside Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Unlike Unity, which destroys objects at the end of the frame, this stub marks them
        /// destroyed at once, with every component and child.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
                go.transform.children.ForEach(child => Destroy(child.gameObject));
            }
            else if (obj != null)
            {
                obj.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).keep = true;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (Component c in Engine.components)
            {
                if (c is T found && !c.destroyed && c.gameObject.activeInHierarchy) return found;
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Engine.components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T found) return found;
            }
            return null;
        }

        /// <summary>
        /// Unity calls OnEnable or OnDisable when activity changes; this stub only sets the flag.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>
        /// Unlike Unity, this stub sends to every component, not just scripts, and stays silent
        /// when none has the method, where Unity logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(c, new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 localPosition;

        public Transform parent { get; private set; }
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;
        public int childCount { get { return children.Count; } }

        // The position follows the parent's position.
        public Vector3 position
        {
            // This stub adds parent positions only; Unity also applies the parents' rotation and
            // scale.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        public Transform GetChild(int index) { return children[index]; }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles = eulerAngles + new Vector3(xAngle, yAngle, zAngle);
        }
    }
}

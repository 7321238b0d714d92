// Stand-in for the Unity engine: only what the mod, the example and the tests call. It loads no
// scenes and runs no frames: Awake runs when a component is added, Start when a clone is made.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<Object> all = new List<Object>();
        public string name;

        public Object() { all.Add(this); }

        /// <summary>
        /// Only a null check here; Unity's operator also gives false for a destroyed object.
        /// </summary>
        public static implicit operator bool(Object o) => (object)o != null;

        /// <summary>
        /// Does nothing in this stub, which loads no scenes; in Unity it keeps the object when a
        /// new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            T clone = (T)original.Copy(parent);
            clone.name = original.name + "(Clone)";
            (clone as GameObject)?.Start();
            return clone;
        }

        internal virtual Object Copy(Transform parent)
        {
            Object copy = (Object)MemberwiseClone();
            all.Add(copy);
            return copy;
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c);

        internal override Object Copy(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.transform.parent = parent;
            foreach (Component component in components)
            {
                // Components are shallow copies whose Awake does not run, whereas Unity runs Awake
                // on the clones of an active object and points references inside the copied
                // hierarchy at the clones.
                Component c = (Component)component.Copy(null);
                c.gameObject = copy;
                copy.components.Add(c);
            }
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal void Start()
        {
            foreach (Component component in components.ToArray())
                Call(component, "Start");
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Start();
        }

        static void Call(Component component, string method) =>
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component { }

    public class ScriptableObject : Object { }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform root => parentTransform ? parentTransform.root : this;
    }

    public static class Resources
    {
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.all.OfType<T>().ToArray();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }
}

// Stand-in for Unity's engine, which cannot run here: objects, their components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Transform parent) => Copy(original, parent);

        /// <summary>
        /// The rotation argument is ignored here; Unity applies it to the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Copy(original, null);
            copy.transform.localPosition = position;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var map = new Dictionary<object, object>();
            var copy = Clone(original, parent, map);
            copy.name += "(Clone)";
            foreach (var c in map.Values.OfType<Component>())
                for (var type = c.GetType(); type != typeof(object); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(c) is object value && map.TryGetValue(value, out var mapped))
                            field.SetValue(c, mapped);
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name, parent) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.localPosition = original.transform.localPosition;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var c in original.components)
                copy.components.Add((Component)(map[c] = c.Copy()));
            foreach (var child in original.transform.children)
                Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        public static void Destroy(GameObject obj) => Engine.doomed.Add(obj);

        /// <summary>
        /// Here the topmost ancestor of any component is kept; Unity keeps only root objects and
        /// just warns when given one with a parent.
        /// </summary>
        public static void DontDestroyOnLoad(Component target)
        {
            var root = target.transform;
            while (root.parent != null)
                root = root.parent;
            root.gameObject.scene = -1;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal int scene;
        internal bool destroyed;
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name, Transform parent = null)
        {
            this.name = name;
            transform = new Transform { gameObject = this, parent = parent };
            if (parent != null)
                parent.children.Add(transform);
            else
            {
                roots.Add(this);
                scene = SceneManager.active;
            }
        }

        // A prefab: an object in no scene, neither updated nor found.
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            roots.Remove(prefab);
            return prefab;
        }

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);

        public void SetActive(bool value)
        {
            // Unity also sends OnEnable or OnDisable to the object's behaviours when this changes
            // its state; here only a line is printed.
            if (value != activeSelf && !SceneManager.building)
                Console.WriteLine((value ? "shown " : "hidden ") + name);
            activeSelf = value;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            foreach (var field in typeof(T).GetFields())
            {
                var type = field.FieldType;
                if (type.IsClass && type != typeof(string) && type.IsDefined(typeof(SerializableAttribute), false))
                    field.SetValue(component, type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : RuntimeHelpers.GetUninitializedObject(type));
            }
            // Awake and OnEnable are sent here even on an inactive object; Unity holds them until
            // the object becomes active.
            components.Add(component);
            (component as MonoBehaviour)?.Send("Awake");
            (component as MonoBehaviour)?.Send("OnEnable");
            return component;
        }

        internal void Send(string message, params object[] args)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                b.Send(message, args);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; internal set; }
        public Vector3 localPosition;
        /// <summary>
        /// position can only be read here; Unity also lets it be set.
        /// </summary>
        public Vector3 position => parent == null ? localPosition : parent.position + localPosition;
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void Translate(Vector3 translation) => localPosition = localPosition + translation;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);

        // Messages are found by name, public or private, as Unity does.
        internal void Send(string message, params object[] args) =>
            Engine.Run(() => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args));
    }
}

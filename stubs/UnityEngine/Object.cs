// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, ScriptableObject): objects live in one world that EngineLoop runs a frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            var map = new Dictionary<object, object>();
            // Anything that is neither a GameObject nor a Component fails this cast, unlike Unity,
            // whose Instantiate also copies other objects such as ScriptableObjects.
            var source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var clone = Copy(source, map);
            // Only fields holding an Object directly are pointed at the copies; references inside
            // lists still lead to the original hierarchy, unlike Unity, which remaps those too.
            foreach (var component in map.Values.OfType<Component>())
                foreach (var field in Fields(component.GetType()))
                    if (field.GetValue(component) is Object value && map.TryGetValue(value, out var copy))
                        field.SetValue(component, copy);
            clone.name = source.name + "(Clone)";
            if (parent != null)
                clone.transform.SetParent(parent, false);
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<object, object> map)
        {
            var clone = new GameObject(source.name);
            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            clone.SetActive(source.activeSelf);
            foreach (var component in source.components.Where(c => c is not Transform))
            {
                var copy = clone.AddComponent(component.GetType());
                // Every instance field is copied, private unserialized ones included, and
                // references are shared with the source except generic lists, which are copied
                // shallowly; Unity copies only serialized fields.
                foreach (var field in Fields(component.GetType()))
                {
                    var value = field.GetValue(component);
                    field.SetValue(copy, value is IList list && value.GetType().IsGenericType
                        ? Activator.CreateInstance(value.GetType(), list) : value);
                }
                map[component] = copy;
            }
            foreach (var child in source.transform.children.ToList())
                Copy(child.gameObject, map).transform.SetParent(clone.transform, false);
            return clone;
        }

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != typeof(Component) && type != typeof(Object) && type != null; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                     BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return field;
        }

        /// <summary>Takes effect at the end of the current frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj)
                EngineLoop.PendingDestroy.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!obj)
                return;
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToList())
                    DestroyImmediate(child.gameObject);
                go.transform.parent?.children.Remove(go.transform);
                foreach (var component in go.components)
                    component.destroyed = true;
                EngineLoop.Objects.Remove(go);
            }
            else if (obj is Component component)
                component.gameObject.components.Remove(component);
        }

        /// <summary>Scenes of this stand-in hold no objects, so every object already outlives a scene's unload.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new();
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            EngineLoop.Objects.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            // No Awake or OnEnable runs when a component is added, unlike Unity, which calls them
            // at once on an active object.
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable is called, as Unity would.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type, true);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new();
        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            set => localPosition = parent == null ? value
                : Vector3.Divide(Quaternion.Inverse(parent.rotation) * (value - parent.position), parent.lossyScale);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            var (worldPosition, worldRotation) = (position, rotation);
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            if (!worldPositionStays)
                return;
            position = worldPosition;
            rotation = worldRotation;
        }
    }
}

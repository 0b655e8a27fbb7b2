// Stand-in for the Unity engine: objects, components and transforms, as the scripts in src/ call them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Each object keeps its own name here, so a component's stays null unless set, whereas
        /// Unity gives a component its game object's name.
        /// </summary>
        public string name;

        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is Component c)
                return (T)(Object)Copy(c.gameObject, null).components.First(k => k.GetType() == c.GetType());
            return (T)(Object)Copy((GameObject)(Object)original, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original);
            var t = ((copy as Component)?.gameObject ?? copy as GameObject).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        // A deep copy into the scene; each component is copied field by field and starts anew.
        static GameObject Copy(GameObject original, Transform parent)
        {
            // The copy keeps the original's name, whereas Unity appends (Clone) to an instantiated
            // object's name.
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                // A shallow copy: a field that refers to an object in the original hierarchy still
                // refers to it, whereas Unity points such references at the matching clones.
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                k.started = false;
                copy.components.Add(k);
            }
            foreach (var child in original.transform.children.ToList())
                Copy(child.gameObject, copy.transform);
            return copy;
        }

        public static void Destroy(Object obj) => Engine.destroyed.Add(obj);

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.Live().Where(type.IsInstanceOfType).ToArray();
            var array = Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return (Object[])array;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        /// <summary>
        /// Matches whole names only, whereas Unity also takes a path of names joined by slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool started;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value, true);
        }

        public void SetParent(Transform value, bool worldPositionStays)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
        public Transform FindChild(string name) => Find(name);
    }
}

// Stand-in for the Unity engine: the scene, its objects and components, with only what src/,
// the start and the tests call. No rendering and no collision detection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Every GameObject of the loaded level, prefabs (inactive objects) too
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly Dictionary<GameObject, float> destroys = new Dictionary<GameObject, float>();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, copies);
            // Serialized (public) fields are copied; references into the original point at the copy
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    object value = field.GetValue(pair.Key);
                    Object target = value as Object;
                    // Other references, such as lists, are shared with the original here, whereas
                    // Unity gives the clone its own copy. Private [SerializeField] fields are not
                    // copied.
                    field.SetValue(pair.Value, target != null && copies.ContainsKey(target) ? copies[target] : value);
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Unlike Unity, which keeps the original's active state and adds "(Clone)" to the
            // name, this copy is always active and keeps the original name.
            copy.activeSelf = true;
            foreach (MonoBehaviour behaviour in copies.Values.OfType<MonoBehaviour>())
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Awaken();
                }
            }
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.activeSelf = original.activeSelf;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components)
            {
                Component clone = (Component)Activator.CreateInstance(component.GetType());
                clone.gameObject = copy;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copies).transform.SetParent(copy.transform);
            }
            return copy;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // Only a GameObject is accepted: a component throws InvalidCastException here, while
            // Unity removes just that component.
            destroys[(GameObject)obj] = Time.time + t;
        }

        internal static void DestroyDue()
        {
            foreach (GameObject gameObject in destroys.Keys.Where(g => destroys[g] <= Time.time).ToList())
            {
                // A destroyed object leaves the scene but still does not compare equal to null
                // here, unlike in Unity.
                destroys.Remove(gameObject);
                foreach (GameObject part in gameObject.Hierarchy().ToList())
                {
                    scene.Remove(part);
                }
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            scene.Add(this);
        }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && scene.Contains(this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake waits for the next RunFrame here, while Unity calls it at once on an active
            // object.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindWithTag(string tag)
        {
            return scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        // As Unity's physics does: calls the method, public or private, on each script that has it
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call(methodName, value);
            }
        }

        internal IEnumerable<GameObject> Hierarchy()
        {
            return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Hierarchy()));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T component = t.gameObject.GetComponent<T>();
                if (component != null)
                {
                    return component;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.Hierarchy().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        // A child's position is its parent's plus its localPosition scaled by the parent's localScale
        public Vector3 position
        {
            get
            {
                if (parent == null)
                {
                    return localPosition;
                }
                Vector3 origin = parent.position;
                return new Vector3(origin.x + localPosition.x * parent.localScale.x, origin.y + localPosition.y * parent.localScale.y, origin.z + localPosition.z * parent.localScale.z);
            }
            set
            {
                Vector3 origin = parent == null ? new Vector3(0, 0, 0) : parent.position;
                Vector3 scale = parent == null ? new Vector3(1, 1, 1) : parent.localScale;
                localPosition = new Vector3((value.x - origin.x) / scale.x, (value.y - origin.y) / scale.y, (value.z - origin.z) / scale.z);
            }
        }

        public Quaternion localRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public void SetParent(Transform parent)
        {
            // The local position is kept, so the world position changes, whereas Unity's SetParent
            // keeps the world position by default. A null parent throws here.
            this.parent = parent;
            parent.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string methodName;
            public float time;
            public float repeatRate;
        }

        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal bool awoken;
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Invocation { target = this, methodName = methodName, time = Time.time + time, repeatRate = repeatRate });
        }

        internal static void InvokeDue()
        {
            foreach (Invocation invocation in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invocation.time += invocation.repeatRate;
                if (invocation.target.gameObject.activeInHierarchy)
                {
                    invocation.target.Call(invocation.methodName);
                }
            }
        }

        internal void Awaken()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
        }

        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }
}

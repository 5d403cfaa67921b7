// Stand-in for Unity's Object, GameObject, Component, Behaviour and MonoBehaviour: a scene of live objects and their components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, == and the bool conversion are not overloaded, so a destroyed object still
    /// differs from null; only the internal destroyed flag marks it.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        internal bool destroyed;

        // Negative, as Unity's are for objects made at run time.
        static int lastInstanceID;
        readonly int instanceID = --lastInstanceID;

        public int GetInstanceID() => instanceID;

        // The active scene's components of type T.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (GameObject go in GameObject.live)
            {
                if (go.activeInHierarchy)
                {
                    list.AddRange(go.GetComponents<T>());
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Does nothing here; in Unity it keeps the object's root alive through scene loads.
        /// PlayerLoop.Reset destroys such objects as well.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        // Immediate, unlike Unity's end-of-frame destruction; a GameObject takes its children with it.
        public static void Destroy(Object obj)
        {
            if (obj == null || obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.DestroyTree();
            }
            else if (obj is Component c)
            {
                // A Transform goes only with its GameObject.
                if (!(c is Transform))
                {
                    c.gameObject.components.Remove(c);
                    c.Dispose();
                }
            }
            else
            {
                obj.destroyed = true;
            }
        }

        // Clones the hierarchy at the scene root; references between its objects are pointed at the clones.
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = original.transform.position;
            copy.transform.localRotation = original.transform.rotation;
            foreach (Object o in map.Values)
            {
                if (o is Component c && !(c is Transform))
                {
                    for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    {
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            object v = f.GetValue(c);
                            if (v is Object || v is Object[])
                            {
                                f.SetValue(c, Remap(v, map));
                            }
                        }
                    }
                }
            }
            foreach (Object o in map.Values)
            {
                (o as MonoBehaviour)?.TryAwake();
            }
            return copy;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Array a)
            {
                var c = (Array)a.Clone();
                for (int i = 0; i < c.Length; i++)
                {
                    c.SetValue(Remap(c.GetValue(i), map), i);
                }
                return c;
            }
            return v is Object o && map.TryGetValue(o, out Object n) ? n : v;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name);
            go.layer = src.layer;
            go.activeSelf = src.activeSelf;
            go.transform.parent = parent;
            parent?.children.Add(go.transform);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.components)
            {
                if (!(c is Transform))
                {
                    // MemberwiseClone copies every field, private and non-serialized ones too, and
                    // leaves lists and other reference fields shared with the original; Unity's
                    // Instantiate copies only serialized fields and gives the clone its own lists.
                    var clone = (Component)c.MemberwiseClone();
                    clone.gameObject = go;
                    clone.Cloned();
                    go.components.Add(clone);
                    map[c] = clone;
                }
            }
            foreach (Transform child in src.transform.children)
            {
                CloneTree(child.gameObject, go.transform, map);
            }
            return go;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            live.Add(this);
        }

        public Transform transform { get; }
        public int layer { get; set; }
        public bool activeSelf { get; internal set; }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only Awake runs, on behaviours not yet awoken; this stub never calls OnEnable or
        /// OnDisable, which Unity sends when activity changes, and setting enabled calls them
        /// neither.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                foreach (MonoBehaviour b in GetComponentsInChildren<MonoBehaviour>())
                {
                    b.TryAwake();
                }
            }
        }

        /// <summary>
        /// Matches the whole name only; Unity's Find also takes a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => live.Find(g => g.name == name && g.activeInHierarchy);

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            (c as MonoBehaviour)?.TryAwake();
            return c;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            list.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.children)
            {
                Collect(child.gameObject, includeInactive, list);
            }
        }

        internal void DestroyTree()
        {
            destroyed = true;
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyTree();
            }
            foreach (Component c in components.ToArray())
            {
                c.Dispose();
            }
            transform.parent?.children.Remove(transform);
            live.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

        internal virtual void Cloned()
        {
        }

        internal virtual void Dispose()
        {
            destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    // Awake, Start, Update, FixedUpdate and OnDestroy are found by name on the concrete type, any visibility.
    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        bool awoken;
        internal bool started;

        internal bool Due => !destroyed && enabled && gameObject.activeInHierarchy;

        internal void TryAwake()
        {
            if (!awoken && !destroyed && gameObject.activeInHierarchy)
            {
                awoken = true;
                Call("Awake");
            }
        }

        internal void Call(string method)
        {
            var key = (GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = m;
            }
            // An exception thrown by a message reaches the caller unwrapped and stops the rest of
            // the frame; Unity logs it and goes on with the other behaviours.
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal override void Cloned()
        {
            awoken = false;
            started = false;
        }

        internal override void Dispose()
        {
            if (awoken)
            {
                Call("OnDestroy");
            }
            base.Dispose();
        }
    }
}

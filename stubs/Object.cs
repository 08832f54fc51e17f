// Stand-in for the Unity engine (not Unity): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{

    public class Object
    {
        static long counter;
        internal readonly long seq = ++counter;
        internal bool destroyed;
        string _name;
        public virtual string name { get => _name; set => _name = value; }
        static bool IsNull(Object o) => o is null || o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>
        /// Unlike Unity, which copies the original's components and children, this stub makes a new
        /// empty GameObject named as the original plus "(Clone)" and only sets its parent.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : GameObject
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.parent = parent;
            return (T)(Object)copy;
        }

        /// <summary>
        /// Destroys at once, where Unity waits until the end of the current frame; from here on the
        /// object compares equal to null.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) Destroy(child.gameObject);
                foreach (var c in go.components.ToArray()) DestroyComponent(c);
                go.destroyed = true;
                go.transform.SetParentRaw(null);
                Player.objects.Remove(go);
            }
            else if (obj is Component c) DestroyComponent(c);
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            c.destroyed = true;
            c.gameObject.components.Remove(c);
            if (c is MonoBehaviour mb) Player.behaviours.Remove(mb);
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<Object>();
            foreach (var go in Player.objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                found.AddRange(go.components.Where(c => !c.destroyed && c is T));
            }
            return found.OrderBy(o => o.seq).Cast<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool prefab;
        internal string sceneName;
        bool active = true;
        Transform _transform;
        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            this.prefab = prefab;
            _transform = new Transform { gameObject = this };
            components.Add(_transform);
            if (prefab) return;
            sceneName = SceneManagement.SceneManager.creating;
            Player.objects.Add(this);
        }

        public Transform transform => _transform;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type t)
        {
            foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var r in rc.types)
                    if (r != null && Find(r) == null) AddComponent(r);
            if (typeof(Transform).IsAssignableFrom(t))
            {
                if (t.IsInstanceOfType(_transform)) return _transform;
                var old = _transform;
                var rt = (Transform)Activator.CreateInstance(t, true);
                rt.gameObject = this;
                rt.position = old.position;
                rt.localRotation = old.localRotation;
                rt.ReplaceOf(old);
                components[components.IndexOf(old)] = rt;
                old.destroyed = true;
                _transform = rt;
                return rt;
            }
            var c = (Component)Activator.CreateInstance(t, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb && !prefab)
            {
                Player.behaviours.Add(mb);
                Player.startQueue.Add(mb);
                if (activeInHierarchy) Player.Awake(mb);
            }
            return c;
        }

        internal Component Find(Type t) => destroyed ? null : components.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c));

        public T GetComponent<T>()
        {
            if (destroyed) return default;
            foreach (var c in components)
                if (!c.destroyed && c is T t) return t;
            return default;
        }

        /// <summary>
        /// Unity also calls OnEnable or OnDisable on the affected scripts; this stub only calls
        /// Awake on objects that become active and stops coroutines under ones that go inactive.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            Player.ActiveChanged(this, was);
        }

        public static GameObject Find(string name) =>
            Player.objects.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.name == name);

        public void SendMessage(string methodName)
        {
            foreach (var mb in components.OfType<MonoBehaviour>().ToArray())
            {
                var m = Player.FindMethod(mb.GetType(), methodName, 0);
                if (!mb.destroyed && m != null) Player.Invoke(mb, m);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject?.name;
            set { if (gameObject != null) gameObject.name = value; }
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain flag here, while Unity calls OnEnable or OnDisable when it changes.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public Coroutine StartCoroutine(IEnumerator routine) => Player.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        internal Transform() { }

        public Transform parent
        {
            get => _parent;
            set
            {
                bool was = gameObject.activeInHierarchy;
                SetParentRaw(value);
                Player.ActiveChanged(gameObject, was);
            }
        }

        internal void SetParentRaw(Transform value)
        {
            _parent?.children.Remove(this);
            _parent = value;
            value?.children.Add(this);
        }

        internal void ReplaceOf(Transform old)
        {
            _parent = old._parent;
            if (_parent != null) _parent.children[_parent.children.IndexOf(old)] = this;
            children.AddRange(old.children);
            foreach (var c in children) c._parent = this;
            old.children.Clear();
            old._parent = null;
        }

        /// <summary>
        /// Stored as given, unlike Unity, where position is in world space and moves with the
        /// parent.
        /// </summary>
        public Vector3 position { get; set; }
        public Quaternion localRotation { get; set; }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
        }
    }

    public class RectTransform : Transform
    {
        internal RectTransform() { }
        public Vector2 anchoredPosition { get; set; }
    }
}

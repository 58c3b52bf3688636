// Stand-in for the Unity engine (UnityEngine.Object, GameObject, Component): the object model that
// the scripts in src/ use, with destroyed objects comparing equal to null as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal bool destroyPending;
        private string _name = "";

        public string name { get => _name; set => _name = value; }

        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static void Destroy(Object obj) => Engine.Destroy(obj);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type)
        {
            foreach (var c in Engine.LiveComponents())
                if (type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) return c;
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original, null, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Engine.Clone(original, position, rotation);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        private bool _active = true;
        private string _tag = "Untagged";

        public Transform transform { get; private set; }
        public int layer { get; set; }
        public string tag { get => _tag; set => _tag = value; }
        public GameObject gameObject => this;
        public bool activeSelf => _active;

        public bool activeInHierarchy =>
            _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            isAsset = Engine.MakingAssets;
            transform = new Transform();
            Attach(transform);
            if (!isAsset) Engine.Register(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (!isAsset) Engine.Register(c);
        }

        public void SetActive(bool value)
        {
            if (_active == value) return;
            bool was = activeInHierarchy;
            _active = value;
            Engine.Print((value ? "show " : "hide ") + name);
            if (was != activeInHierarchy) Engine.ActivationChanged(this, !was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(Rigidbody) && GetComponent<Rigidbody>() != null) return null;
            var c = (Component)Activator.CreateInstance(type);
            Attach(c);
            // Unity fits a box collider added next to a mesh to the mesh's box.
            if (c is BoxCollider box && GetComponent<SkinnedMeshRenderer>() is SkinnedMeshRenderer mesh)
            {
                box.center = mesh.localBounds.center;
                box.size = mesh.localBounds.size;
            }
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (!c.destroyed && c is T t) return t;
            return default;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components)
                if (!c.destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
            {
                if (!child.gameObject.activeInHierarchy) continue;
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        public void SendMessage(string methodName, object value) =>
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb && !c.destroyed)
                    received |= Engine.Call(mb, methodName, value, true);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            foreach (var go in Engine.LiveObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var go in Engine.LiveObjects())
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (var go in Engine.LiveObjects())
                if (go.tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        internal long order;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        /// <summary>Whether the engine sends this component its Update-like messages.</summary>
        internal virtual bool Running => gameObject.activeInHierarchy;

        /// <summary>Called on the copy made by Instantiate, to give it its own mutable state.</summary>
        internal virtual void Cloned() { }

        internal new Component MemberwiseClone() => (Component)base.MemberwiseClone();
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                bool was = Running;
                _enabled = value;
                if (awoken && was != Running) Engine.EnabledChanged(this, Running);
            }
        }

        internal override bool Running => _enabled && gameObject.activeInHierarchy;
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }
}

// Stand-in for the game engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): the members the scripts call, run as the engine runs them. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        string label;
        internal bool destroyed;

        /// <summary>A component's name is its object's.</summary>
        public string name
        {
            get => this is Component c ? c.gameObject.name : label;
            set { if (this is Component c) c.gameObject.name = value; else label = value; }
        }

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !Dead(o);
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        internal Object Copy() => (Object)MemberwiseClone();

        public static void Destroy(Object o) { if (o) Host.doomed.Add(o); }
        public static void DestroyObject(Object o) => Destroy(o);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Instantiate(original, position, rotation);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Activation only wakes scripts that have not yet had Awake; unlike the engine, OnEnable
        /// and OnDisable are never called in this stub.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Host.AwakeTree(this);
        }

        Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            Component c = Attach((Component)Activator.CreateInstance(type));
            if (c is MonoBehaviour m && !Host.building && activeInHierarchy) Host.Awake(m);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => components.Find(c => !c.destroyed && type.IsInstanceOfType(c));
        public Component GetComponent(string type) => components.Find(c => !c.destroyed && c.GetType().Name == type);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public bool CompareTag(string t) => tag == t;

        /// <summary>
        /// A method that no script has is skipped silently here; the engine's SendMessage logs an
        /// error by default when nothing receives it.
        /// </summary>
        public void SendMessage(string method, object value = null)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m && !m.destroyed) Host.Call(m, method, value);
        }

        public GUIText guiText => GetComponent<GUIText>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        /// <summary>
        /// This matches the name exactly; the engine's Find also accepts a path such as
        /// parent/child, which finds nothing here.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.Find(g => g.name == name && g.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike the engine, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Host.objects.Find(g => g.tag == tag && g.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public void SendMessage(string method, object value = null) => gameObject.SendMessage(method, value);

        public GUIText guiText => gameObject.guiText;
        public AudioSource audio => gameObject.audio;
        public Renderer renderer => gameObject.renderer;
        public Rigidbody rigidbody => gameObject.rigidbody;

        /// <summary>Called on a copy made by Instantiate, for parts that each copy owns.</summary>
        internal virtual void Copied() { }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so setting it calls no OnEnable or OnDisable, as the engine's
        /// enabled property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string method, float delay) => Host.invokes.Add(new Host.Invocation(this, method, Host.time + delay, Host.frame));
        public void StartCoroutine_Auto(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => up;
            set
            {
                // World position and rotation are kept but scale is not: localScale stays as it
                // was, whereas the engine also adjusts it so the world scale holds.
                Vector3 p = position;
                Quaternion r = rotation;
                up?.children.Remove(this);
                up = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        Vector3 Scale => up == null ? localScale : Vector3.Scale(up.Scale, localScale);

        public Vector3 position
        {
            get => up == null ? localPosition : up.rotation * Vector3.Scale(up.Scale, localPosition) + up.position;
            set => localPosition = up == null ? value : Vector3.Unscale(Quaternion.Inverse(up.rotation) * (value - up.position), up.Scale);
        }

        public Quaternion rotation
        {
            get => up == null ? localRotation : up.rotation * localRotation;
            set => localRotation = Quaternion.Normalize(up == null ? value : Quaternion.Inverse(up.rotation) * value);
        }

        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 point) => rotation = Quaternion.LookRotation(point - position);
    }
}

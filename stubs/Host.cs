// Not a UnityEngine type: the stand-in's host, which does the engine's part around the scripts (the frame
// loop, lifecycle, coroutines, Invoke, deferred Destroy, Instantiate, scene loading, plain box physics) and
// gives the start and the tests their controls: register scenes, load, run frames or seconds, hold keys,
// click a button by label, touch an object, tap a pad, tilt, and list the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Host
    {
        internal sealed class Invocation
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal readonly double due;
            internal readonly int frame;
            internal Invocation(MonoBehaviour owner, string method, double due, int frame) { this.owner = owner; this.method = method; this.due = due; this.frame = frame; }
        }

        sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator steps;
            internal double due;
            internal int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static bool building;
        internal static double time;
        internal static int frame;

        /// <summary>Every exception a script threw; the engine logs them and goes on.</summary>
        public static readonly List<string> Errors = new List<string>();
        public static bool Quit => Application.quit;
        public static int QualityLevel => QualitySettings.level;
        public static float Time => (float)time;

        /// <summary>Forgets every object, scene state and read value; PlayerPrefs reads its file again.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); doomed.Clear(); invokes.Clear(); routines.Clear(); touching.Clear(); Errors.Clear();
            Input.held.Clear(); Input.before.Clear(); Input.acceleration = Vector3.zero;
            Application.pending = null; Application.quit = false; Application.loadedLevelName = "";
            UnityEngine.Time.timeScale = 1; QualitySettings.level = -1; UnityEngine.Screen.sleepTimeout = 0;
            GUI.drawn.Clear();
            PlayerPrefs.Forget();
            time = 0; frame = 0;
        }

        public static void Register(string scene, Action build) => scenes[scene] = build;

        /// <summary>Loads a scene at once, as the engine loads the first one.</summary>
        public static void Load(string scene)
        {
            Application.LoadLevel(scene);
            LoadPending();
        }

        /// <summary>Keeps an object and its children outside the scene, as a prefab: not updated, not found.</summary>
        public static T Prefab<T>(T o) where T : Object
        {
            GameObject g = o as GameObject ?? ((Component)(Object)o).gameObject;
            foreach (GameObject part in Tree(g)) objects.Remove(part);
            return o;
        }

        public static void Seed(int seed) => UnityEngine.Random.numbers = new System.Random(seed);

        public static void Hold(params string[] keys) => Input.held.UnionWith(keys);
        public static void Release() => Input.held.Clear();
        public static void Tilt(float x, float y, float z) => Input.acceleration = new Vector3(x, y, z);

        /// <summary>Runs one frame in which the Nth button drawn with this label is pressed; says whether there was one.</summary>
        public static bool Click(string label, int number = 1)
        {
            GUI.clickLabel = label;
            GUI.clickNumber = number;
            Frame();
            bool clicked = GUI.clicked;
            GUI.clickLabel = null;
            GUI.clicked = false;
            return clicked;
        }

        /// <summary>Touches the active object of that name (OnMouseDown), then runs a frame; false if there is none.</summary>
        public static bool Touch(string name)
        {
            GameObject g = GameObject.Find(name);
            g?.SendMessage("OnMouseDown");
            Frame();
            return g != null;
        }

        /// <summary>Taps the touch pad on the active object of that name for one frame; false if there is none.</summary>
        public static bool Tap(string name)
        {
            Joystick pad = GameObject.Find(name)?.GetComponent<Joystick>();
            if (pad == null) return false;
            pad.tapCount = 1;
            Frame();
            pad.tapCount = 0;
            return true;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / UnityEngine.Time.step); i > 0 && !Quit; i--) Frame();
        }

        /// <summary>What the last GUI pass drew: buttons in brackets, then box texts.</summary>
        public static IReadOnlyList<string> Drawn => GUI.drawn;

        /// <summary>Each active object's GUIText text and GUITexture texture, as "name: value".</summary>
        public static List<string> Texts() => objects.Where(g => g.activeInHierarchy).SelectMany(g =>
            g.components.OfType<GUIText>().Where(t => t.enabled && t.text != "").Select(t => g.name + ": " + t.text)
            .Concat(g.components.OfType<GUITexture>().Where(t => t.enabled && t.texture).Select(t => g.name + ": " + t.texture.name))).ToList();

        public static string Screen() => "level: " + Application.loadedLevelName + "\nbuttons: " + string.Join(" ", Drawn.Where(d => d.StartsWith("[")))
            + string.Concat(Drawn.Where(d => !d.StartsWith("[")).Select(d => "\nbox: " + d.Replace("\n", " / ")))
            + string.Concat(Texts().Select(t => "\ntext: " + t));

        /// <summary>
        /// Unlike the engine, which may call OnGUI several times a frame, steps FixedUpdate and
        /// physics at a fixed rate and calls LateUpdate, OnEnable and OnDisable, a frame here calls
        /// only Start, Update, due Invoke calls, coroutines and one OnGUI pass, with physics moved
        /// once by the frame's deltaTime.
        /// </summary>
        public static void Frame()
        {
            frame++;
            time += UnityEngine.Time.deltaTime;
            foreach (MonoBehaviour b in Live(false)) Start(b);
            Physics();
            foreach (MonoBehaviour b in Live(true)) if (Runs(b)) Call(b, "Update");
            foreach (Invocation i in invokes.Where(i => i.due <= time && i.frame < frame).ToList())
            {
                invokes.Remove(i);
                if (i.owner) Call(i.owner, i.method);
            }
            foreach (Routine r in routines.Where(r => r.due <= time && r.frame < frame).ToList()) Step(r);
            GUI.drawn = new List<string>();
            GUI.seen = 0;
            foreach (MonoBehaviour b in Live(true)) if (Runs(b)) Call(b, "OnGUI");
            foreach (Object o in doomed.ToList()) Remove(o);
            doomed.Clear();
            LoadPending();
            Input.before = new HashSet<string>(Input.held);
        }

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Live(bool started) => objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.started == started).ToList();

        static void Start(MonoBehaviour b)
        {
            if (!Runs(b) || b.started) return;
            b.started = true;
            if (Call(b, "Start") is IEnumerator steps) StartCoroutine(b, steps);
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (b.awoken || b.destroyed) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        internal static void AwakeTree(GameObject root)
        {
            if (building) return;
            foreach (GameObject g in Tree(root))
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                    if (g.activeInHierarchy) Awake(b);
        }

        static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        internal static object Call(object target, string name, object value = null)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(type, name)] = m;
            }
            if (m == null) return null;
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(type.Name + "." + name + ": " + e.InnerException);
                Console.Error.WriteLine(type.Name + "." + name + ": " + e.InnerException.Message);
                return null;
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps) =>
            Step(new Routine { owner = owner, steps = steps });

        static void Step(Routine r)
        {
            routines.Remove(r);
            if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) return;
            bool more;
            try { more = r.steps.MoveNext(); }
            catch (Exception e) { Errors.Add(r.owner.GetType().Name + " coroutine: " + e); return; }
            if (!more) return;
            // Any yielded value other than WaitForSeconds, such as a nested coroutine,
            // WaitForEndOfFrame or WaitForFixedUpdate, resumes on the next frame here, whereas the
            // engine waits for what that value names.
            r.due = time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
            r.frame = frame;
            routines.Add(r);
        }

        static void Remove(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (GameObject part in Tree(g).ToList())
                {
                    part.destroyed = true;
                    part.components.ForEach(c => c.destroyed = true);
                    objects.Remove(part);
                }
                g.transform.parent?.children.Remove(g.transform);
            }
            else if (o is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static void LoadPending()
        {
            string scene = Application.pending;
            if (scene == null) return;
            Application.pending = null;
            // An unregistered scene throws here; the engine instead logs an error and keeps the
            // current scene.
            if (!scenes.TryGetValue(scene, out Action build)) throw new InvalidOperationException("no scene registered as " + scene);
            foreach (GameObject g in objects.ToList()) Remove(g);
            invokes.Clear(); routines.Clear(); touching.Clear();
            Application.loadedLevelName = scene;
            building = true;
            try { build(); } finally { building = false; }
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) AwakeTree(g);
        }

        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool was = building;
            building = true;
            GameObject copy = Copy(source, null, copies);
            building = was;
            foreach (Component c in copies.Values.OfType<Component>()) Repoint(c, copies);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            AwakeTree(copy);
            return copies[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            var g = new GameObject(source.name) { tag = source.tag, active = source.active };
            copies[source] = g;
            copies[source.transform] = g.transform;
            g.transform.parent = parent;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, serialized or not, and leaves arrays and
                // other objects shared with the original unless Repoint swaps them, whereas the
                // engine's Instantiate copies serialized fields and gives the copy its own arrays.
                var k = (Component)c.Copy();
                k.gameObject = g;
                if (k is MonoBehaviour m) m.awoken = m.started = false;
                k.Copied();
                g.components.Add(k);
                copies[c] = k;
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, g.transform, copies);
            return g;
        }

        /// <summary>Points a copy's references into the original's own hierarchy at the copy.</summary>
        static void Repoint(Component c, Dictionary<Object, Object> copies)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    // Only fields typed as an engine object or an array of them are repointed; a
                    // List of references into the copied hierarchy keeps pointing at the original,
                    // unlike the engine.
                    if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object k)) f.SetValue(c, k);
                    else if (f.GetValue(c) is Object[] list && list.Any(e => e is object && copies.ContainsKey(e)))
                    {
                        var array = (Object[])list.Clone();
                        for (int i = 0; i < array.Length; i++)
                            if (array[i] is object && copies.TryGetValue(array[i], out Object e)) array[i] = e;
                        f.SetValue(c, array);
                    }
                }
        }

        static bool Moves(Collider c) => c is CharacterController || c.GetComponent<Rigidbody>() != null;

        /// <summary>
        /// There is no gravity, drag or push-apart here: bodies only drift by their velocity, and
        /// overlapping colliders pass through each other.
        /// </summary>
        static void Physics()
        {
            foreach (Rigidbody r in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
                r.transform.position += r.velocity * UnityEngine.Time.deltaTime;
            List<Collider> all = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();
            HashSet<Collider> moving = all.Where(Moves).ToHashSet();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (!(moving.Contains(a) || moving.Contains(b)) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) Enter(a, b);
                }
            touching = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            // These boxes ignore rotation and the object's scale: a collider rotated 45 degrees or
            // scaled by 2 overlaps exactly as an unrotated, unscaled one would, unlike the
            // engine's colliders.
            Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) / 2;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }

        /// <summary>
        /// Only enter messages are sent here; the Stay and Exit messages the engine sends for
        /// triggers and collisions never arrive in this stub.
        /// </summary>
        static void Enter(Collider a, Collider b)
        {
            if (a.isTrigger || b.isTrigger)
            {
                a.SendMessage("OnTriggerEnter", b);
                b.SendMessage("OnTriggerEnter", a);
                return;
            }
            Vector3 pa = a.transform.position, pb = b.transform.position, middle = (pa + pb) / 2;
            a.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject, contacts = new[] { new ContactPoint { point = middle, normal = (pa - pb).normalized } } });
            b.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject, contacts = new[] { new ContactPoint { point = middle, normal = (pb - pa).normalized } } });
        }
    }
}

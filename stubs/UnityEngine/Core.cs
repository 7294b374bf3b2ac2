// Stand-in for the Unity engine's objects, components, messages, coroutines and frame loop, as
// far as the game's scripts call them; not Unity itself. Host holds the small host face.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) {
            if (a is null || a.destroyed) return b is null || b.destroyed;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static void Destroy(Object obj, float t = 0) {
            if (!(obj is null)) Host.destroys.Add((obj, Host.time + t));
        }

        /// <summary>
        /// Only GameObjects can be copied here, and a component passed in makes the cast throw,
        /// whereas Unity also accepts a component and returns the matching component of a copied
        /// object.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object {
            return (T)(Object)Host.Copy((GameObject)(Object)original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            GameObject copy = Host.Copy((GameObject)(Object)original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type) {
            return Host.Live().SelectMany(g => g.components).FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        internal Object Clone() { return (Object)MemberwiseClone(); }
    }

    public class GameObject : Object {
        internal List<Component> components = new List<Component>();
        internal bool active = true, prefab;
        public bool activeSelf { get { return active; } }
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        internal bool live {
            get { return !destroyed && active && !prefab && (transform.parent is null || transform.parent.gameObject.live); }
        }

        public void SetActive(bool value) {
            if (active == value) return;
            // Deactivating sends OnDisable down the tree, but activating sends nothing here,
            // unlike Unity, which sends OnEnable to the scripts that become active.
            if (!value) Host.SendTree(this, "OnDisable", null);
            active = value;
            Host.Log("active " + name + " " + Host.Text(value));
        }

        public T AddComponent<T>() where T : Component {
            if (typeof(T) == typeof(SpringJoint) && GetComponent<Rigidbody>() is null) AddComponent<Rigidbody>();
            T c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() {
            return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(string type) {
            return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
        }

        public T GetComponentInChildren<T>() {
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children) {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public bool CompareTag(string t) { return tag == t; }

        /// <summary>
        /// A tag that no object carries gives null here, without Unity's exception for a tag that
        /// is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string t) {
            return Host.Live().FirstOrDefault(g => g.tag == t);
        }
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }
    }

    public class Behaviour : Component {
        bool on = true;
        public bool enabled {
            get { return on; }
            // Changing enabled sends neither OnEnable nor OnDisable to a script here, unlike
            // Unity.
            set { if (on != value) { on = value; Changed(); } }
        }
        internal virtual void Changed() { }
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        public void StartCoroutine(string method) {
            IEnumerator e = (IEnumerator)Host.Method(GetType(), method).Invoke(this, null);
            Host.Step(new Host.Routine { owner = this, e = e, method = method });
        }

        public void StopCoroutine(string method) {
            Host.routines.RemoveAll(r => r.owner == this && r.method == method);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class WaitForSeconds {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time {
        static float scale = 1;
        /// <summary>
        /// Each frame lasts a fixed 0.02 s of game time scaled by timeScale, whereas Unity measures
        /// the real frame time.
        /// </summary>
        public static float deltaTime { get { return Host.FrameTime * scale; } }
        public static float timeScale {
            get { return scale; }
            set { if (scale != value) { scale = value; Host.Log("timeScale " + Host.Text(value)); } }
        }
    }

    public static class Debug {
        public static void Log(object message) { Host.Log("log " + Convert.ToString(message, CultureInfo.InvariantCulture)); }
        /// <summary>
        /// Nothing is drawn here, whereas Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application {
        public static void Quit() { Host.Log("quit"); Host.quit = true; }
    }

    public static class LayerMask {
        // No layers are set up in the stand-in: every name is unknown, as Unity answers for one.
        public static int NameToLayer(string layer) { return -1; }
    }

    /// <summary>
    /// The host face: scene builders, frames, input, prefabs, finding objects and the event log.
    /// </summary>
    public static class Host {
        internal const float FrameTime = 0.02f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(Object obj, double at)> destroys = new List<(Object, double)>();
        internal static List<Routine> routines = new List<Routine>();
        internal static double time;
        internal static long frame;
        internal static bool quit, building;
        static string pendingScene;
        static string cursorSeen;
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static TextWriter Writer = Console.Out;
        public static bool Quitted { get { return quit; } }

        public static void Register(string scene, Action build) { builders[scene] = build; }

        public static void Load(string scene) {
            foreach (GameObject g in objects) {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            objects.Clear();
            destroys.Clear();
            routines.Clear();
            Physics.Clear();
            quit = false;
            Log("scene " + scene);
            // A cena nasce no seu estado inicial: o que o construtor ajusta nao e um evento.
            building = true;
            builders[scene]();
            building = false;
        }

        /// <summary>Sets what is held from the next frame on: keys, mouse buttons and mouse axes.</summary>
        public static void SetInput(float mouseX, float mouseY, params KeyCode[] keys) {
            Input.held = new HashSet<KeyCode>(keys);
            Input.mouseX = mouseX;
            Input.mouseY = mouseY;
        }

        public static void Prefab(GameObject g) { g.prefab = true; }

        /// <summary>The scripts on live scene objects, for the host's UI events.</summary>
        public static IEnumerable<MonoBehaviour> Scripts() { return Behaviours(false); }

        public static GameObject Find(string name) {
            return objects.FirstOrDefault(g => !g.destroyed && !g.prefab && g.name == name);
        }

        public static void Run(int frames) {
            for (int i = 0; i < frames && !quit; i++) Frame();
        }

        static void Frame() {
            frame++;
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours(false)) {
                if (b.started || !b.enabled || b.destroyed || !b.gameObject.live) continue;
                b.started = true;
                Call(b, "Start", null);
            }
            Send("FixedUpdate");
            if (Time.timeScale > 0) Physics.Step(Time.deltaTime);
            Send("Update");
            foreach (Routine r in routines.ToList()) {
                if (!r.owner || !r.owner.gameObject.live) routines.Remove(r);
                else if (r.frame < frame && time >= r.until) Step(r);
            }
            foreach (var d in destroys.Where(d => d.at <= time + 1e-6).ToList()) {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            if (pendingScene != null) {
                string scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
            Input.before = new HashSet<KeyCode>(Input.held);
            string cursor = Cursor.lockState + " visible " + Text(Cursor.visible);
            if (cursor != cursorSeen) {
                cursorSeen = cursor;
                Log("cursor " + cursor);
            }
        }

        internal class Routine {
            public MonoBehaviour owner;
            public IEnumerator e;
            public string method;
            public double until;
            public long frame;
        }

        internal static void Step(Routine r) {
            routines.Remove(r);
            if (!r.e.MoveNext()) return;
            WaitForSeconds wait = r.e.Current as WaitForSeconds;
            r.until = wait == null ? 0 : time + wait.seconds - 1e-6;
            r.frame = frame;
            routines.Add(r);
        }

        internal static void LoadLater(string scene) { pendingScene = scene; }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => g.live).ToList(); }

        static IEnumerable<MonoBehaviour> Behaviours(bool started) {
            return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.started || !started).ToList();
        }

        static void Send(string message) {
            foreach (MonoBehaviour b in Behaviours(true)) {
                if (b.enabled && !b.destroyed && b.gameObject.live) Call(b, message, null);
            }
        }

        internal static void Send(GameObject g, string message, object arg) {
            if (!g.live) return;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) {
                if (b.started && b.enabled && !b.destroyed) Call(b, message, arg);
            }
        }

        internal static void SendTree(GameObject g, string message, object arg) {
            Send(g, message, arg);
            foreach (Transform child in g.transform.children.ToList()) SendTree(child.gameObject, message, arg);
        }

        internal static MethodInfo Method(Type type, string name) {
            if (!methods.TryGetValue((type, name), out MethodInfo m)) {
                for (Type t = type; m == null && t != null; t = t.BaseType) {
                    m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                }
                methods[(type, name)] = m;
            }
            return m;
        }

        static void Call(MonoBehaviour b, string message, object arg) {
            MethodInfo m = Method(b.GetType(), message);
            if (m == null) return;
            try {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            } catch (TargetInvocationException e) {
                // Como na Unity, uma excecao num script e registada e o jogo continua.
                Log("log " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + b.GetType().Name + "." + message);
            }
        }

        internal static void DestroyNow(Object obj) {
            if (obj.destroyed) return;
            GameObject g = obj as GameObject;
            if (g == null) {
                Component c = (Component)obj;
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            // Only OnDisable reaches the scripts here, and a removed component gets no message at
            // all; Unity also sends OnDestroy.
            if (g.live) SendTree(g, "OnDisable", null);
            Log("destroy " + g.name);
            Remove(g);
            if (!(g.transform.parent is null)) g.transform.parent.children.Remove(g.transform);
        }

        static void Remove(GameObject g) {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform child in g.transform.children) Remove(child.gameObject);
        }

        internal static GameObject Copy(GameObject original) {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            foreach (Object o in map.Values) {
                for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType) {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
                        if (f.GetValue(o) is Object v && map.TryGetValue(v, out Object mine)) f.SetValue(o, mine);
                    }
                }
            }
            copy.prefab = false;
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map) {
            GameObject g = (GameObject)original.Clone();
            map[original] = g;
            g.components = new List<Component>();
            objects.Add(g);
            foreach (Component c in original.components) {
                Component mine = (Component)c.Clone();
                if (mine is MonoBehaviour b) b.started = false;
                g.components.Add(mine);
                map[c] = mine;
            }
            g.transform = (Transform)map[original.transform];
            g.transform.children = new List<Transform>();
            g.transform.parentT = parent;
            if (!(parent is null)) parent.children.Add(g.transform);
            foreach (Transform child in original.transform.children) CopyTree(child.gameObject, g.transform, map);
            return g;
        }

        internal static void Log(string line) {
            if (building) return;
            Writer.WriteLine(time.ToString("0.00", CultureInfo.InvariantCulture) + " " + line);
        }

        public static string Text(object value) {
            if (value is bool b) return b ? "true" : "false";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}

// Stand-in for the Unity engine (not a rebuild): objects, components, scene life and the frame loop,
// coroutines and Invoke on scaled time, time, input, PlayerPrefs and scene loading, as the game's scripts use them.
// Engine is the host's side: it registers the scenes, steps frames, presses keys and clicks, as the Unity player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = string.Empty;
        internal bool destroyed;

        public string name
        {
            get { return this is Component c ? ((Object)c.gameObject).objectName : objectName; }
            set { if (this is Component c) ((Object)c.gameObject).objectName = value; else objectName = value; }
        }

        /// <summary>Unity's bool test: false for null and for an object its scene has unloaded.</summary>
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The original must be a GameObject here, so passing a component throws
            // InvalidCastException, while Unity clones that component's whole object and returns
            // the copied component.
            GameObject copy = ((GameObject)original).Clone(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Activate(copy);
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type) { return Array.Find(FindObjectsOfType<Component>(false), type.IsInstanceOfType); }

        /// <summary>Every loaded object of the type; inactive ones too when asked.</summary>
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject g in Engine.objects.ToArray())
                if (includeInactive || g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly Transform ownTransform;
        bool active = true;

        public string tag = "Untagged";
        public int layer;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            ownTransform = new Transform();
            Attach(ownTransform);
            Engine.objects.Add(this);
        }

        public Transform transform { get { return ownTransform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool wasActive = activeInHierarchy;
            if (!value) Engine.Deactivate(this);
            active = value;
            if (!wasActive && activeInHierarchy) Engine.Activate(this);
        }

        public bool CompareTag(string t) { return tag == t; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Exists(r.type.IsInstanceOfType)) AddComponent(r.type);
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (activeInHierarchy && !Engine.building) Engine.Wake(c);
            return c;
        }

        void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components) if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in components) if (c is T t) found.Add(t);
            for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.Collect(found, includeInactive);
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public static GameObject Find(string name)
        {
            // Matches the object's own name only, while Unity also takes a path such as a parent
            // and child joined by a slash, which finds nothing here.
            return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.Find(g => g.tag == tag && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name + (parent == null ? "(Clone)" : string.Empty));
            copy.tag = tag;
            copy.layer = layer;
            copy.active = active;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component c in components)
                if (!(c is Transform)) copy.Attach(c.Copy());
            for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awake, started;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public bool CompareTag(string t) { return owner.CompareTag(t); }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }

        internal Component Copy()
        {
            // MemberwiseClone keeps every field as it is, so a field that pointed at an object
            // inside the copied hierarchy still points at the original, where Unity redirects it
            // to the copy.
            Component c = (Component)MemberwiseClone();
            c.awake = c.started = false;
            return c;
        }

        /// <summary>The engine's own work for this component each frame, after the scripts' Update.</summary>
        internal virtual void Tick() { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awake && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal double resumeAt;
        internal int steppedFrame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield at once; Unity refuses it on an inactive object.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { routine = routine, owner = this };
            if (Engine.Step(c)) Engine.coroutines.Add(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine) { Engine.coroutines.Remove(routine); }

        public void StopAllCoroutines() { Engine.coroutines.RemoveAll(c => c.owner == this); }

        public void Invoke(string methodName, float time)
        {
            // When methodName names no method, nothing happens and nothing is logged, while Unity
            // logs an error for it.
            Engine.invokes.Add(new KeyValuePair<double, Action>(Time.now + time, () => { if (this) Engine.Send(this, methodName); }));
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public static class Time
    {
        internal static double now;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    /// <summary>
    /// Letters only, while Unity's KeyCode has many more keys, which scripts cannot name here.
    /// </summary>
    public enum KeyCode { A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Ints only, held in memory until Engine.Reset, while Unity's PlayerPrefs also keeps
        /// floats and strings and saves them between runs.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static bool HasKey(string key) { return ints.ContainsKey(key); }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1920 by 1080 screen, while Unity reports the real window, which can change while
        /// playing.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
    }

    /// <summary>The player's log, which nobody reads here; what the scripts throw goes to standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    /// <summary>
    /// The host's side of the engine: the scenes it can load, the frame loop in fixed 0.02 s steps, and the
    /// player's keys, clicks and screen.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts exactly this long and runs FixedUpdate at most once, while in Unity
        /// frame time varies and FixedUpdate runs as many times as the fixed step fits, none or
        /// several.
        /// </summary>
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<double, Action>> invokes = new List<KeyValuePair<double, Action>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool building;
        internal static string activeScene = string.Empty, pendingScene;
        internal static Vector2? click;
        static int frameCount;

        /// <summary>Registers the code that builds a scene's objects, as the scene file would hold them.</summary>
        public static void AddScene(string name, Action build) { scenes[name] = build; }

        public static void PressKey(KeyCode key) { Input.pressed.Add(key); }

        /// <summary>A click on the screen at pixel x, y from its top left, as OnGUI sees it.</summary>
        public static void Click(float x, float y) { click = new Vector2(x, y); }

        /// <summary>Forgets every scene, object, preference and clock, as a fresh start of the player.</summary>
        public static void Reset()
        {
            Unload();
            scenes.Clear();
            PlayerPrefs.DeleteAll();
            activeScene = string.Empty;
            pendingScene = null;
            Time.now = 0;
            Time.timeScale = 1;
            frameCount = 0;
            click = null;
            Input.down.Clear(); Input.up.Clear(); Input.pressed.Clear();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        /// <summary>One frame: scene load, Start, FixedUpdate and triggers, Update, coroutines and Invoke, engine work, LateUpdate, OnGUI.</summary>
        public static void Frame()
        {
            if (pendingScene != null) Load();
            frameCount++;
            Input.up = Input.down;
            Input.down = Input.pressed;
            Input.pressed = new HashSet<KeyCode>();
            float dt = FrameTime * Time.timeScale;
            Time.now += dt;
            Starts();
            if (dt > 0)
            {
                Time.deltaTime = FrameTime;
                Broadcast("FixedUpdate");
                Physics.Step();
            }
            Time.deltaTime = dt;
            Starts();
            Broadcast("Update");
            foreach (KeyValuePair<double, Action> i in invokes.ToArray())
                if (Time.now + 1e-6 >= i.Key) { invokes.Remove(i); i.Value(); }
            foreach (Coroutine c in coroutines.ToArray())
                if (c.steppedFrame < frameCount && Time.now + 1e-6 >= c.resumeAt && coroutines.Contains(c) && !Step(c)) coroutines.Remove(c);
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (!(c is Behaviour b) || b.enabled) c.Tick();
            Broadcast("LateUpdate");
            GUI.matrix = Matrix4x4.identity;
            Broadcast("OnGUI");
            click = null;
        }

        static void Starts()
        {
            foreach (MonoBehaviour m in Live())
                if (!m.started && m.enabled && m.gameObject.activeInHierarchy) { m.started = true; Send(m, "Start"); }
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour m in Live()) if (m.started && m.enabled && m.gameObject.activeInHierarchy) Send(m, message);
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is MonoBehaviour m && m.awake && m.enabled) live.Add(m);
            return live;
        }

        /// <summary>Advances a coroutine to its next yield; false once it has ended.</summary>
        internal static bool Step(Coroutine c)
        {
            c.steppedFrame = frameCount;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); return false; }
            // Only WaitForSeconds is understood, so any other yielded value, such as a nested
            // IEnumerator or WaitForEndOfFrame, resumes next frame, where Unity would run the
            // nested routine to its end first.
            if (more) c.resumeAt = Time.now + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
            return more;
        }

        /// <summary>Calls a message method (public or private) by name, as Unity does; what it throws is logged.</summary>
        internal static void Send(Component target, string message, object argument = null)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
                methods[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Report(Exception e) { Console.Error.WriteLine(e); }

        /// <summary>Awake, then OnEnable, once a component's object is first active.</summary>
        internal static void Wake(Component c)
        {
            if (c.awake) return;
            c.awake = true;
            if (!(c is MonoBehaviour m)) return;
            Send(m, "Awake");
            if (m.enabled && m.gameObject.activeInHierarchy) Send(m, "OnEnable");
        }

        /// <summary>The object and its children have just become active.</summary>
        internal static void Activate(GameObject g)
        {
            if (building || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
                if (!c.awake) Wake(c);
                else if (c is MonoBehaviour m && m.enabled) Send(m, "OnEnable");
            for (int i = 0; i < g.transform.childCount; i++)
                if (g.transform.GetChild(i).gameObject.activeSelf) Activate(g.transform.GetChild(i).gameObject);
        }

        /// <summary>The object and its children are about to become inactive: OnDisable, and their coroutines stop.</summary>
        internal static void Deactivate(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour m && m.awake)
                {
                    coroutines.RemoveAll(r => r.owner == m);
                    if (m.enabled) Send(m, "OnDisable");
                }
            for (int i = 0; i < g.transform.childCount; i++) Deactivate(g.transform.GetChild(i).gameObject);
        }

        static void Unload()
        {
            foreach (GameObject g in objects.ToArray())
                if (g.transform.parent == null) Deactivate(g);
            foreach (GameObject g in objects.ToArray())
                foreach (Component c in g.components)
                    if (c is MonoBehaviour m && m.awake) Send(m, "OnDestroy");
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            Physics.contacts.Clear();
        }

        /// <summary>Unloads the scene's objects, builds the named scene, then wakes what is active in it.</summary>
        static void Load()
        {
            string name = pendingScene;
            pendingScene = null;
            Unload();
            activeScene = name;
            building = true;
            // An unregistered scene name throws KeyNotFoundException out of Frame after the old
            // scene's objects are already unloaded, while Unity logs an error and leaves the
            // current scene loaded.
            try { scenes[name](); }
            finally { building = false; }
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray()) Wake(c);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The load happens at the start of the next frame, as in Unity.</summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>raycaster imports this namespace and uses nothing in it.</summary>
    public class EventSystem : MonoBehaviour { }
}

// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): objects, components and
// the frame loop that runs the game's scripts the way Unity runs them (Awake, Start, Update,
// coroutines, destroys and scene loads). There is no renderer and no physics engine; the host
// program drives it frame by frame with Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }
        internal virtual bool gone => destroyed;

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.gone, bNull = b is null || b.gone;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Destroys the object at the end of the frame, or t seconds later; null is ignored.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj is null) return;
            Engine.destroys.Add((obj, Time.timeD + t));
        }

        /// <summary>A copy in the original's place.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            Transform t = (original as GameObject)?.transform;
            return Instantiate(original, t?.position ?? Vector3.zero, t?.rotation ?? Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject go = original as GameObject;
            // Only a GameObject can be copied here; Unity also accepts a component, copying its
            // whole object and returning the matching component of the copy.
            if (go is null) throw new ArgumentException("The Object you want to instantiate is null or not a GameObject.");
            GameObject clone = go.CloneTree(null);
            clone.name = go.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.WakeTree();
            Debug.Log("Instantiate " + clone.name + " at " + position);
            return clone as T;
        }

        /// <summary>The first component of type T on an active object, in scene order.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Active().SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }

        /// <summary>Every component of type T on an active object, or on any object, in scene order.</summary>
        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            return (includeInactive ? Engine.objects.ToList() : Engine.Active()).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go is null) return;
            while (go.transform.parent is not null) go = go.transform.parent.gameObject;
            go.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset, kept, selfActive = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            // Every object gets a RectTransform, whereas in Unity only UI objects have one and
            // others have a plain Transform.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            if (!asset) Engine.objects.Add(this);
        }

        public bool activeInHierarchy => selfActive && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable message is sent when the active state changes, unlike
            // Unity; activating only runs any Awake that has not yet run.
            selfActive = value;
            if (value) WakeTree();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds the component; a MonoBehaviour's Awake runs at once when the object is active.</summary>
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy && !isAsset) mb.Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Calls the named method, public or not, on every MonoBehaviour of an active object.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            // A method that no behaviour declares is skipped silently, whereas Unity's SendMessage
            // without options requires a receiver and logs an error when none is found.
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList()) mb.Call(methodName, value);
        }

        /// <summary>An active object by name, or by a path such as "Canvas/ResultUI".</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            return Engine.Active().FirstOrDefault(o => o.PathEndsWith(parts));
        }

        /// <summary>
        /// A tag that was never defined gives null here, whereas Unity throws for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(o => o.tag == tag);

        bool PathEndsWith(string[] parts)
        {
            Transform t = transform;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t is null || t.name != parts[i]) return false;
                t = t.parent;
            }
            return true;
        }

        /// <summary>The names from the root down, as "Canvas/ResultUI".</summary>
        public string path => transform.parent is null ? name : transform.parent.gameObject.path + "/" + name;

        internal GameObject CloneTree(Transform parent)
        {
            GameObject go = new GameObject(name) { tag = tag, selfActive = selfActive };
            go.transform.position = transform.position;
            go.transform.rotation = transform.rotation;
            go.transform.localScale = transform.localScale;
            ((RectTransform)go.transform).sizeDelta = ((RectTransform)transform).sizeDelta;
            go.transform.SetParent(parent);
            foreach (Component c in components.Where(c => !(c is Transform))) go.components.Add(c.CloneTo(go));
            foreach (Transform child in transform.children.ToList()) child.gameObject.CloneTree(go.transform);
            return go;
        }

        internal void WakeTree()
        {
            if (!activeInHierarchy || isAsset) return;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList()) mb.Wake();
            foreach (Transform child in transform.children.ToList()) child.gameObject.WakeTree();
        }

        internal void DestroyNow()
        {
            // No OnDestroy message is sent to the object's behaviours, unlike Unity, which calls
            // OnDestroy when an object is destroyed.
            if (destroyed) return;
            foreach (Transform child in transform.children.ToList()) child.gameObject.DestroyNow();
            destroyed = true;
            transform.parent?.children.Remove(transform);
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool gone => destroyed || gameObject is null || gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CloneTo(GameObject go)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = go;
            return c;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public Transform parent { get; private set; }

        public void SetParent(Transform p) => SetParent(p, true);
        /// <summary>
        /// worldPositionStays is ignored: positions are kept as world values and a child does not
        /// follow when its parent moves, unlike Unity's hierarchy.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        /// <summary>A child by name, or by a path such as "A/B"; inactive children too.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t is null) return null;
            }
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && !gone && gameObject.activeInHierarchy;
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal double resumeAt;
        internal bool done;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        internal void Step()
        {
            if (!routine.MoveNext()) { done = true; return; }
            // Any other yielded value, including a nested IEnumerator or Coroutine, only marks the
            // routine ready to resume, whereas Unity would wait for such a nested routine to
            // finish.
            resumeAt = routine.Current is WaitForSeconds w ? Time.timeD + w.seconds : 0;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(this, routine);
            Engine.routines.Add(c);
            c.Step();
            return c;
        }

        internal void Wake()
        {
            if (awoken) return;
            awoken = true;
            Call("Awake", null);
        }

        /// <summary>Runs a message method found by reflection, public or private, in this class or a base, with no or one argument.</summary>
        internal void Call(string methodName, object arg)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            MethodInfo m = null;
            for (Type t = GetType(); m is null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(flags | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
            if (m is null) return;
            try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal override Component CloneTo(GameObject go)
        {
            MonoBehaviour c = (MonoBehaviour)base.CloneTo(go);
            c.awoken = c.started = false;
            return c;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public static class Time
    {
        internal static double timeD;
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            deltaTime = seconds * timeScale;
            timeD += deltaTime;
        }
    }

    /// <summary>The mouse, set by the host before each frame.</summary>
    public static class Input
    {
        internal static bool wasHeld;
        public static Vector3 mousePosition { get; set; }
        public static bool mouseHeld { get; set; }
        /// <summary>
        /// Only button 0 is modelled; Unity also reports buttons 1 and 2, which always read false
        /// here.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseHeld && !wasHeld;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && wasHeld;
    }

    /// <summary>A fixed portrait phone screen.</summary>
    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

    public static class Application
    {
        /// <summary>This machine's platform.</summary>
        public static RuntimePlatform platform =>
            OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Reads the game's placeholders from the Resources folder beside the build output: a .prefab
    /// file lists components by type name, a line "Child: Type" adds a child; .png is a Sprite and
    /// .wav an AudioClip. Each asset is loaded once, as in Unity; a missing one is null.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object => Load(path) as T;

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object cached)) return cached;
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
            Object asset = null;
            switch (file is null ? "" : Path.GetExtension(file))
            {
                case ".prefab": asset = LoadPrefab(Path.GetFileName(path), File.ReadAllLines(file)); break;
                case ".png": asset = new Sprite { name = Path.GetFileName(path) }; break;
                case ".wav": asset = new AudioClip { name = Path.GetFileName(path) }; break;
            }
            return loaded[path] = asset;
        }

        static GameObject LoadPrefab(string name, string[] lines)
        {
            GameObject root = new GameObject(name, true);
            foreach (string line in lines.Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                int colon = line.IndexOf(':');
                GameObject target = root;
                if (colon >= 0)
                {
                    foreach (string part in line.Substring(0, colon).Trim().Split('/'))
                    {
                        Transform child = target.transform.Find(part);
                        if (child is null)
                        {
                            child = new GameObject(part, true).transform;
                            child.SetParent(target.transform);
                        }
                        target = child.gameObject;
                    }
                }
                foreach (string typeName in line.Substring(colon + 1).Split(' ', StringSplitOptions.RemoveEmptyEntries))
                    target.AddComponent(Engine.ComponentType(typeName));
            }
            return root;
        }
    }

    /// <summary>The frame loop, called by the host program.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static string pendingScene;

        internal static IEnumerable<GameObject> Active() => objects.Where(o => o.activeInHierarchy).ToList();

        internal static Type ComponentType(string name)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t;
                try { t = a.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x)); }
                catch (ReflectionTypeLoadException) { continue; }
                if (t is not null) return t;
            }
            throw new ArgumentException("No component type " + name);
        }

        /// <summary>
        /// Runs one frame of the given length: Start where due, Update, the bodies' motion, the
        /// coroutines, then the destroys and the scene load that are due. Returns true when a scene loaded.
        /// </summary>
        public static bool Frame(float seconds)
        {
            Time.Advance(seconds);
            List<MonoBehaviour> behaviours = Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours)
                if (!b.started && b.isActiveAndEnabled) { b.started = true; b.Call("Start", null); }
            foreach (MonoBehaviour b in behaviours)
                if (b.started && b.isActiveAndEnabled) b.Call("Update", null);
            // Bodies move once per frame by the scaled frame time, after Update, instead of in
            // Unity's fixed physics steps; FixedUpdate and LateUpdate are never called.
            foreach (Rigidbody2D rb in Active().SelectMany(o => o.components.OfType<Rigidbody2D>())) rb.Step(Time.deltaTime);
            foreach (Coroutine c in routines.ToList())
            {
                if (c.owner.gone) c.done = true;
                else if (!c.done && c.resumeAt <= Time.timeD + 1e-6) c.Step();
            }
            routines.RemoveAll(c => c.done);
            Input.wasHeld = Input.mouseHeld;
            EndOfFrame();
            return LoadPendingScene();
        }

        static void EndOfFrame()
        {
            foreach (var d in destroys.Where(d => d.at <= Time.timeD + 1e-6).ToList())
            {
                destroys.Remove(d);
                if (d.obj is GameObject go) go.DestroyNow();
                else if (d.obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
                else d.obj.destroyed = true;
            }
        }

        static bool LoadPendingScene()
        {
            if (pendingScene is null) return false;
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject o in objects.Where(o => o.transform.parent is null && !o.kept).ToList()) o.DestroyNow();
            routines.RemoveAll(c => c.owner.gone);
            SceneManager.active = new Scene(name);
            Debug.Log("Loaded scene " + name);
            SceneManager.sceneLoaded?.Invoke(SceneManager.active, LoadSceneMode.Single);
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public Scene(string name) { this.name = name; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        internal static Scene active = new Scene("");
        /// <summary>Raised when a scene has loaded; the host builds the scene's objects here.</summary>
        public static Action<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => active;
        /// <summary>Loads the scene at the end of the frame, as Unity does.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}

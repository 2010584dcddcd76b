// Stand-in for the Unity engine: the frame loop (Start, Update, invokes, coroutines, LateUpdate, end of frame,
// destroy queue), Time, coroutine yields, AsyncOperation, scenes; EngineHost is what a console host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's handle on the engine: run frames, set paths, register scenes and prefabs.</summary>
    public static partial class EngineHost
    {
        /// <summary>What a scene holds: called when the scene named by the key loads (objects made then belong to it).</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>Optional asset source asked first by Resources.Load ("Resources/PATH") and AssetBundle.LoadAsset (entry name): (path, type) -> object or null.</summary>
        public static Func<string, Type, Object> AssetLoader;
        /// <summary>Folder that Application.dataPath, persistentDataPath, streamingAssetsPath, temporaryCachePath derive from.</summary>
        public static void SetPaths(string root)
        {
            Application.dataPath = System.IO.Path.Combine(root, "Assets");
            Application.streamingAssetsPath = System.IO.Path.Combine(root, "Assets", "StreamingAssets");
            Application.persistentDataPath = System.IO.Path.Combine(root, "persistent");
            Application.temporaryCachePath = System.IO.Path.Combine(root, "cache");
        }
        /// <summary>Runs one frame of dt seconds (scaled by Time.timeScale for Time.time/deltaTime).</summary>
        public static void Frame(float dt = 1f / 30f)
        {
            Time.Advance(dt);
            int frame = Time.frameCount;
            foreach (var op in ops.ToArray()) if (op.Poll()) ops.Remove(op);
            foreach (var b in behaviours.ToArray())
                if (!b.started && b.isActiveAndEnabled) { b.started = true; Send(b, "Start"); }
            // No FixedUpdate is sent in any frame, so fixedDeltaTime changes nothing here, while
            // Unity calls FixedUpdate at fixed time steps before Update.
            foreach (var b in behaviours.ToArray())
                if (b.started && b.isActiveAndEnabled) Send(b, "Update");
            foreach (var inv in invokes.ToArray())
            {
                if (inv.at > Time.time || !invokes.Contains(inv)) continue;
                if (inv.rate > 0) inv.at += inv.rate; else invokes.Remove(inv);
                if (inv.owner == null) { invokes.Remove(inv); continue; }
                Send(inv.owner, inv.method);
            }
            foreach (var c in coroutines.ToArray())
                if (!c.done && !c.endOfFrame && c.lastFrame < frame && c.Ready()) Step(c);
            foreach (var b in behaviours.ToArray())
                if (b.started && b.isActiveAndEnabled) Send(b, "LateUpdate");
            // OnGUI runs once per frame here and its output goes into a recorded list, while Unity
            // calls it several times a frame, once for each GUI event such as layout and repaint.
            foreach (var b in behaviours.ToArray())
                if (b.started && b.isActiveAndEnabled && FindMethod(b.GetType(), "OnGUI") != null)
                {
                    GUILayout.drawn = new List<string>();
                    Send(b, "OnGUI");
                    gui[b] = GUILayout.drawn;
                    GUILayout.drawn = null;
                }
            foreach (var c in coroutines.ToArray())
                if (!c.done && c.endOfFrame && c.lastFrame < frame) { c.endOfFrame = false; Step(c); }
            coroutines.RemoveAll(c => c.done);
            foreach (var d in destroyQueue.ToArray())
                if (d.Value <= Time.time) { destroyQueue.Remove(d); if (d.Key) DestroyNow(d.Key); }
            behaviours.RemoveAll(b => b.destroyed);
        }
        /// <summary>Runs frames of dt until the given seconds of unscaled time have passed.</summary>
        public static void Run(float seconds, float dt = 1f / 30f)
        {
            float end = Time.unscaledTime + seconds - dt / 2;
            do Frame(dt); while (Time.unscaledTime < end);
        }
        /// <summary>Runs frames until the condition holds (true) or maxSeconds pass (false).</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds = 10f, float dt = 1f / 30f)
        {
            float end = Time.unscaledTime + maxSeconds;
            while (!condition())
            {
                if (Time.unscaledTime >= end) return false;
                Frame(dt);
                if (ops.Any(o => o is Networking.UnityWebRequestAsyncOperation)) System.Threading.Thread.Sleep(5);
            }
            return true;
        }
        /// <summary>Objects made inside build are assets (prefabs): outside every scene, no lifecycle until instantiated.</summary>
        public static T MakeAsset<T>(Func<T> build)
        {
            assetDepth++;
            try { return build(); } finally { assetDepth--; }
        }
        /// <summary>Destroys every object at once and forgets pending coroutines, invokes and operations (between tests).</summary>
        public static void Reset()
        {
            foreach (var g in Roots) DestroyNow(g);
            coroutines.Clear(); invokes.Clear(); ops.Clear(); destroyQueue.Clear(); behaviours.Clear(); gui.Clear();
            Debug.unityLogger.logEnabled = true;
        }
        /// <summary>The live root objects of the loaded scenes, in creation order.</summary>
        public static GameObject[] Roots => objects.Where(g => g.transform.parentT == null).ToArray();

        internal static int assetDepth;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> ops = new List<AsyncOperation>();
        /// <summary>What each behaviour's OnGUI drew in the last frame.</summary>
        internal static readonly Dictionary<MonoBehaviour, List<string>> gui = new Dictionary<MonoBehaviour, List<string>>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal class Invocation { public MonoBehaviour owner; public string method; public float at, rate; }
        internal static readonly List<Invocation> invokes = new List<Invocation>();

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        /// <summary>An instance method by name on the type or its bases, private ones included.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = m;
        }
        /// <summary>Calls a message method (Awake, Update, an Invoke target...) if the behaviour has one; logs what it throws.</summary>
        internal static void Send(MonoBehaviour b, string name, object arg = null)
        {
            var m = FindMethod(b.GetType(), name);
            if (m == null) return;
            try
            {
                var ps = m.GetParameters();
                var r = m.Invoke(b, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
                // Any message method that returns an IEnumerator is started as a coroutine here,
                // whatever its name, while Unity does not run Update as a coroutine.
                if (r is IEnumerator e) StartCoroutine(b, e, name);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
        internal static void Send(Behaviour b, string name) { if (b is MonoBehaviour mb) Send(mb, name, null); }

        internal static void Propagate(GameObject go, bool active)
        {
            foreach (var c in go.components.ToArray())
            {
                if (c.destroyed) continue;
                if (active) c.Activate();
                else if (c is Behaviour b && b.enabled && b.awoken) Send(b, "OnDisable");
            }
            foreach (var ch in go.transform.children.ToArray())
                if (ch.go.activeSelf) Propagate(ch.go, active);
        }

        internal static void QueueDestroy(Object o, float t) => destroyQueue.Add(new KeyValuePair<Object, float>(o, Time.time + t));
        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy) Propagate(go, false);
                foreach (var ch in go.transform.children.ToArray()) DestroyTree(ch.go);
                DestroyTree(go);
                go.transform.parentT?.children.Remove(go.transform);
                go.transform.parentT = null;
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted.");
            else if (o is Component c)
            {
                if (c is Behaviour b && b.enabled && b.awoken && c.go.activeInHierarchy) Send(b, "OnDisable");
                if (c.awoken) Send(c as Behaviour, "OnDestroy");
                c.destroyed = true;
                c.go.components.Remove(c);
                Forget(c);
            }
            else o.destroyed = true;
        }
        static void DestroyTree(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var ch in go.transform.children.ToArray()) DestroyTree(ch.go);
            foreach (var c in go.components.ToArray())
            {
                if (c.awoken && c is Behaviour b) Send(b, "OnDestroy");
                c.destroyed = true;
                Forget(c);
            }
            go.destroyed = true;
            objects.Remove(go);
        }
        static void Forget(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            invokes.RemoveAll(i => i.owner == mb);
            foreach (var co in coroutines) if (co.owner == mb) co.done = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{owner.name}' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, root = routine, method = method };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }
        /// <summary>Runs a coroutine until its next real wait.</summary>
        static void Step(Coroutine c)
        {
            c.lastFrame = Time.frameCount;
            c.wait = null; c.resumeAt = 0; c.realtime = false;
            while (!c.done)
            {
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; return; }
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator nested: c.stack.Push(nested); continue;
                    case WaitForSeconds w: c.resumeAt = Time.time + w.seconds; return;
                    case WaitForEndOfFrame _: c.endOfFrame = true; return;
                    case Coroutine other: c.wait = other; return;
                    case AsyncOperation op: c.wait = op; return;
                    // Any other yielded value, WaitForFixedUpdate included, resumes on the next
                    // frame, while in Unity WaitForFixedUpdate resumes after the next FixedUpdate.
                    default: return;
                }
            }
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Unity smooths this value over recent frames, while here it is just the last frame's
        /// deltaTime.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        /// <summary>
        /// This moves only when a frame advances, by that frame's dt, while Unity reads the real
        /// clock, which also advances during a frame.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        /// <summary>
        /// This is never reset here, so it equals the scaled time since start, while Unity restarts
        /// it when a scene loads.
        /// </summary>
        public static float timeSinceLevelLoad => time;
        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt; unscaledTime += dt;
            deltaTime = dt * timeScale; time += deltaTime;
            frameCount++;
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.unscaledTime + time; }
        public override bool keepWaiting => Time.unscaledTime < until;
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> pred;
        public WaitUntil(Func<bool> predicate) { pred = predicate; }
        public override bool keepWaiting => !pred();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> pred;
        public WaitWhile(Func<bool> predicate) { pred = predicate; }
        public override bool keepWaiting => pred();
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, endOfFrame, realtime;
        internal int lastFrame;
        internal float resumeAt;
        internal object wait;
        internal bool Ready() => wait switch
        {
            Coroutine c => c.done,
            AsyncOperation op => op.isDone,
            _ => Time.time >= resumeAt,
        };
    }

    /// <summary>A long operation: done when Poll (called each frame) says so; then 'completed' fires.</summary>
    public class AsyncOperation : YieldInstruction
    {
        bool doneFlag;
        Action<AsyncOperation> done;
        internal Func<bool> step;
        public AsyncOperation() { }
        internal AsyncOperation(Func<bool> step) { this.step = step; EngineHost.ops.Add(this); }
        public virtual bool isDone => doneFlag;
        /// <summary>
        /// Progress here is only ever 0 or 1, while Unity reports gradual progress while the
        /// operation runs.
        /// </summary>
        public virtual float progress => isDone ? 1f : 0f;
        /// <summary>
        /// The LoadSceneAsync step never reads this flag, so a load finishes even when it is false,
        /// while in Unity a load held this way stops at progress 0.9 and isDone stays false.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        public event Action<AsyncOperation> completed { add { if (isDone) value(this); else done += value; } remove => done -= value; }
        internal bool Poll()
        {
            if (!doneFlag && step != null && step()) doneFlag = true;
            if (!isDone) return false;
            done?.Invoke(this); done = null;
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly string sceneName;
        internal Scene(string name) { sceneName = name; }
        public string name => sceneName;
        /// <summary>
        /// The path is built from the name under Assets/Scenes, while Unity returns the scene
        /// asset's actual location.
        /// </summary>
        public string path => sceneName == null ? null : "Assets/Scenes/" + sceneName + ".unity";
        public bool isLoaded => sceneName != null && SceneManager.loaded.Contains(sceneName);
        /// <summary>
        /// This is the scene's position in the list of loaded scenes and shifts as scenes unload,
        /// while Unity gives the scene's fixed index in the build settings.
        /// </summary>
        public int buildIndex => SceneManager.loaded.IndexOf(sceneName);
        public bool IsValid() => sceneName != null;
        public int rootCount => GetRootGameObjects().Length;
        public GameObject[] GetRootGameObjects() { var n = sceneName; return EngineHost.objects.Where(g => g.transform.parentT == null && !g.dontDestroy && g.sceneOf.name == n).ToArray(); }
        public static bool operator ==(Scene a, Scene b) => a.sceneName == b.sceneName;
        public static bool operator !=(Scene a, Scene b) => a.sceneName != b.sceneName;
        public override bool Equals(object o) => o is Scene s && s == this;
        public override int GetHashCode() => sceneName?.GetHashCode() ?? 0;
    }

    /// <summary>Scenes are what EngineHost.Scenes builds for a name; loads finish on the next frame.</summary>
    public static class SceneManager
    {
        internal static readonly List<string> loaded = new List<string> { "Main" };
        static string active = "Main";
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static int sceneCount => loaded.Count;
        public static Scene GetActiveScene() => new Scene(active);
        public static bool SetActiveScene(Scene scene) { if (!scene.isLoaded) return false; active = scene.name; return true; }
        public static Scene GetSceneByName(string name) => loaded.Contains(name) ? new Scene(name) : default;
        public static Scene GetSceneAt(int index) => new Scene(loaded[index]);
        public static void LoadScene(string name, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(name, mode);
        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode = LoadSceneMode.Single)
        {
            int frame = Time.frameCount;
            return new AsyncOperation(() =>
            {
                if (Time.frameCount <= frame) return false;
                if (mode == LoadSceneMode.Single)
                    foreach (var s in loaded.ToArray()) Unload(s);
                if (!loaded.Contains(name)) loaded.Add(name);
                if (mode == LoadSceneMode.Single) active = name;
                string was = active;
                active = name;
                try
                {
                    if (EngineHost.Scenes.TryGetValue(name, out var build)) build();
                    else Debug.LogWarning($"Scene '{name}' has no content registered with EngineHost.Scenes.");
                }
                finally { if (mode == LoadSceneMode.Additive) active = was; }
                sceneLoaded?.Invoke(new Scene(name), mode);
                return true;
            });
        }
        public static AsyncOperation UnloadSceneAsync(string name)
        {
            if (!loaded.Contains(name)) return null;
            // This unloads the named scene even when it is the only one loaded, while Unity
            // refuses to unload the last loaded scene.
            return new AsyncOperation(() => { Unload(name); return true; });
        }
        public static AsyncOperation UnloadSceneAsync(Scene scene) => UnloadSceneAsync(scene.name);
        static void Unload(string name)
        {
            foreach (var g in new Scene(name).GetRootGameObjects()) EngineHost.DestroyNow(g);
            loaded.Remove(name);
            if (active == name) active = loaded.FirstOrDefault() ?? name;
            sceneUnloaded?.Invoke(new Scene(name));
        }
    }
}

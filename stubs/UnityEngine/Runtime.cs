// Stand-in for the Unity engine: Debug, Application, PlayerPrefs (a file), Resources and AssetBundles (zip files),
// assets as blank placeholders (sprites, textures, materials, fonts, audio), input, screen, attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public interface ILogger { bool logEnabled { get; set; } LogType filterLogType { get; set; } }
    public class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
        public LogType filterLogType { get; set; } = LogType.Log;
    }

    /// <summary>Writes to the console (errors to stderr) unless unityLogger.logEnabled is off; raises Application.logMessageReceived.</summary>
    public static class Debug
    {
        public static ILogger unityLogger { get; } = new Logger();
        public static bool isDebugBuild => true;
        static void Write(LogType type, object message)
        {
            if (!unityLogger.logEnabled) return;
            string text = message?.ToString() ?? "Null";
            string trace = type == LogType.Error || type == LogType.Exception ? Environment.StackTrace : "";
            (type == LogType.Log ? Console.Out : Console.Error).WriteLine(type == LogType.Log ? text : $"{type}: {text}");
            Application.Raise(text, trace, type);
        }
        public static void Log(object message) => Write(LogType.Log, message);
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogException(Exception e) => Write(LogType.Exception, e);
        public static void LogAssertion(object message) => Write(LogType.Assert, message);
        public static void Assert(bool condition, object message = null) { if (!condition) Write(LogType.Assert, message ?? "Assertion failed"); }
        /// <summary>
        /// Does nothing here; in Unity, DrawLine draws a line in the Scene view and Break pauses
        /// the Editor.
        /// </summary>
        public static void DrawLine(Vector3 a, Vector3 b, Color c = default, float duration = 0) { }
        public static void Break() { }
    }

    public enum RuntimePlatform { WindowsEditor = 7, OSXPlayer = 1, WindowsPlayer = 2, Android = 11, IPhonePlayer = 8, LinuxPlayer = 13 }
    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    /// <summary>Paths are set by the host (EngineHost.SetPaths, or each one directly).</summary>
    public static class Application
    {
        static readonly string cwd = Directory.GetCurrentDirectory();
        public static string dataPath { get; set; } = Path.Combine(cwd, "Assets");
        public static string streamingAssetsPath { get; set; } = Path.Combine(cwd, "Assets", "StreamingAssets");
        public static string persistentDataPath { get; set; } = Path.Combine(cwd, "persistent");
        public static string temporaryCachePath { get; set; } = Path.Combine(cwd, "cache");
        public static string version { get; set; } = "1.0.0";
        public static string productName { get; set; } = "Game";
        public static string companyName { get; set; } = "";
        public static string identifier { get; set; } = "com.example.game";
        public static string unityVersion => "2019.4";
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isMobilePlatform => false;
        public static bool isFocused => true;
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Always reports LinuxPlayer, whatever the machine; Unity reports the platform it is
        /// actually running on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// Always ChineseSimplified here, whereas Unity reads the operating system's language.
        /// </summary>
        public static SystemLanguage systemLanguage => SystemLanguage.ChineseSimplified;
        /// <summary>
        /// Always reports a local-network connection, even with no network; Unity checks the
        /// device's real reachability.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>Set by Quit; the host loop ends when it sees it.</summary>
        public static bool quitRequested { get; private set; }
        /// <summary>
        /// Only sets quitRequested and returns; Unity's Quit shuts down the player.
        /// </summary>
        public static void Quit() => quitRequested = true;
        /// <summary>
        /// Logs the URL instead of opening it in a browser, as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Raise(string text, string trace, LogType type) => logMessageReceived?.Invoke(text, trace, type);
    }

    /// <summary>Kept in persistentDataPath/PlayerPrefs.txt, one "key\tkind\tvalue" line each; written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null && loadedFrom == FilePath) return values;
                values = new Dictionary<string, string>();
                loadedFrom = FilePath;
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        int i = line.IndexOf('\t');
                        if (i > 0) values[Unescape(line.Substring(0, i))] = Unescape(line.Substring(i + 1));
                    }
                return values;
            }
        }
        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
        static void Set(string key, string v) { Values[key] = v; Save(); }
        /// <summary>
        /// Called after every Set, DeleteKey and DeleteAll, so each change reaches disk at once;
        /// Unity keeps changes in memory until Save or quit. Each line is the escaped key, a tab,
        /// then the escaped value, with no type kept.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, Values.Select(kv => Escape(kv.Key) + "\t" + Escape(kv.Value)));
        }
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value.ToString());
        /// <summary>
        /// Values are stored untyped, so a key set with SetString("a", "5") reads back as 5 here;
        /// in Unity, reading a key stored as another type gives the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out var v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    /// <summary>Resources.Load asks EngineHost.AssetLoader with "Resources/" + path.</summary>
    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type type) => EngineHost.LoadAsset("Resources/" + path, type);
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        /// <summary>
        /// Gives at most the one asset at exactly this path, wrapped in an array; Unity loads every
        /// asset of type T inside the folder.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object { var o = Load<T>(path); return o == null ? new T[0] : new[] { o }; }
        /// <summary>
        /// Does nothing; Unity unloads the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object asset) { }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation(() => true);
    }

    /// <summary>A bundle is a zip file: each entry is an asset (its path inside the zip is the asset name).</summary>
    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        static readonly List<AssetBundle> open = new List<AssetBundle>();
        AssetBundle(Stream s, string name)
        {
            this.name = name;
            var all = new MemoryStream();
            s.CopyTo(all); s.Dispose(); all.Position = 0;
            // A file that is not a zip is a bundle of one asset (a prefab text, the config data, the manifest's lines),
            // given for whatever name is asked.
            if (all.Length < 4 || all.GetBuffer()[0] != (byte)'P' || all.GetBuffer()[1] != (byte)'K') { entries[name] = all.ToArray(); single = true; return; }
            using (var zip = new ZipArchive(all, ZipArchiveMode.Read))
                foreach (var e in zip.Entries)
                {
                    if (e.FullName.EndsWith("/")) continue;
                    using var ms = new MemoryStream();
                    using (var es = e.Open()) es.CopyTo(ms);
                    entries[e.FullName] = ms.ToArray();
                }
        }
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) { Debug.LogError($"Unable to open archive file: {path}"); return null; }
            // Opening the same file twice gives two independent bundles here; Unity refuses to
            // load a second bundle with the same content while the first is loaded.
            return Open(() => new AssetBundle(File.OpenRead(path), Path.GetFileName(path)));
        }
        public static AssetBundle LoadFromMemory(byte[] binary) => binary == null ? null : Open(() => new AssetBundle(new MemoryStream(binary), ""));
        /// <summary>
        /// Loads the whole bundle before the request is created, so it is already complete; Unity
        /// loads over later frames.
        /// </summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => new AssetBundleCreateRequest(LoadFromFile(path));
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) => new AssetBundleCreateRequest(LoadFromMemory(binary));
        static AssetBundle Open(Func<AssetBundle> make)
        {
            try { var b = make(); open.Add(b); return b; }
            catch (InvalidDataException e) { Debug.LogError("Failed to read data for the AssetBundle: " + e.Message); return null; }
        }
        readonly bool single;
        string Key(string assetName)
        {
            if (single || entries.ContainsKey(assetName)) return single ? entries.Keys.First() : assetName;
            string n = assetName.Replace('\\', '/');
            return entries.Keys.FirstOrDefault(k => k.EndsWith("/" + n, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Path.ChangeExtension(k, null), n, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Path.GetFileNameWithoutExtension(k), n, StringComparison.OrdinalIgnoreCase));
        }
        public bool Contains(string assetName) => Key(assetName) != null;
        public string[] GetAllAssetNames() => entries.Keys.ToArray();
        public Object LoadAsset(string assetName) => LoadAsset(assetName, typeof(Object));
        public Object LoadAsset(string assetName, Type type)
        {
            var k = Key(assetName);
            return k == null ? null : EngineHost.MakeAssetFrom(k, entries[k], type);
        }
        public T LoadAsset<T>(string assetName) where T : Object => LoadAsset(assetName, typeof(T)) as T;
        public T[] LoadAllAssets<T>() where T : Object => entries.Keys.Select(k => EngineHost.MakeAssetFrom(k, entries[k], typeof(T)) as T).Where(o => o != null).ToArray();
        public Object[] LoadAllAssets() => LoadAllAssets<Object>();
        public AssetBundleRequest LoadAssetAsync<T>(string assetName) where T : Object => new AssetBundleRequest(LoadAsset<T>(assetName));
        public AssetBundleRequest LoadAssetAsync(string assetName, Type type) => new AssetBundleRequest(LoadAsset(assetName, type));
        /// <summary>
        /// The argument is ignored and assets already loaded stay usable; in Unity, passing true
        /// destroys those objects too.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { open.Remove(this); destroyed = true; }
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { foreach (var b in open.ToArray()) b.Unload(unloadAllObjects); }
    }
    public class AssetBundleRequest : AsyncOperation
    {
        public AssetBundleRequest(Object asset) : base(() => true) { this.asset = asset; }
        public Object asset { get; }
    }
    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundleCreateRequest(AssetBundle bundle) : base(() => true) { assetBundle = bundle; }
        public AssetBundle assetBundle { get; }
    }

    /// <summary>Read from a text asset whose lines are "bundle: dependency dependency...".</summary>
    public class AssetBundleManifest : Object
    {
        internal readonly Dictionary<string, string[]> deps = new Dictionary<string, string[]>();
        public string[] GetAllAssetBundles() => deps.Keys.ToArray();
        public string[] GetAllDependencies(string assetBundleName)
        {
            var all = new List<string>();
            void Walk(string n) { if (deps.TryGetValue(n, out var ds)) foreach (var d in ds) if (!all.Contains(d)) { all.Add(d); Walk(d); } }
            Walk(assetBundleName);
            return all.ToArray();
        }
        public string[] GetDirectDependencies(string assetBundleName) => deps.TryGetValue(assetBundleName, out var d) ? d : new string[0];
        /// <summary>
        /// The hash comes only from the bundle name (ToString gives the MD5 hex of it), so it never
        /// changes when content changes; Unity's hash reflects the built bundle content.
        /// </summary>
        public Hash128 GetAssetBundleHash(string assetBundleName) => new Hash128(assetBundleName);
    }
    public struct Hash128
    {
        readonly string text;
        public Hash128(string s) { text = s; }
        public bool isValid => text != null;
        public override string ToString() => text == null ? "" : Convert.ToHexString(System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public byte[] bytes => data;
        public string text => Encoding.UTF8.GetString(data);
        public override string ToString() => text;
    }


    public static partial class EngineHost
    {
        /// <summary>Asks AssetLoader for a path, then the files under dataPath (see LoadResourceFile).</summary>
        internal static Object LoadAsset(string path, Type type)
        {
            var o = AssetLoader?.Invoke(path, type) ?? LoadResourceFile(path, type);
            return o != null && type.IsInstanceOfType(o) ? o : null;
        }
        /// <summary>Turns a bundle entry into the asked type: text for TextAsset, a manifest, a prefab via AssetLoader, art as a placeholder.</summary>
        internal static Object MakeAssetFrom(string entry, byte[] data, Type type)
        {
            string name = Path.GetFileNameWithoutExtension(entry);
            if (type == typeof(TextAsset)) return new TextAsset(data) { name = name };
            if (type == typeof(AssetBundleManifest))
            {
                var m = new AssetBundleManifest { name = name };
                foreach (var line in Encoding.UTF8.GetString(data).Split('\n'))
                {
                    int i = line.IndexOf(':');
                    if (i > 0) m.deps[line.Substring(0, i).Trim()] = line.Substring(i + 1).Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                }
                return m;
            }
            var viaHost = AssetLoader?.Invoke(entry, type);
            if (viaHost != null) return viaHost;
            if (type == typeof(Object) || type == typeof(GameObject)) return PrefabFromText(entry, Encoding.UTF8.GetString(data));
            if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null && !typeof(Component).IsAssignableFrom(type))
                return MakeAsset(() => { var o = (Object)Activator.CreateInstance(type); o.name = name; return o; });
            return null;
        }
        static Object PrefabFromText(string entry, string text) => ReadPrefab(entry, text);
    }

    // ---- assets: blank placeholders ----
    public class Texture : Object { public int width { get; set; } public int height { get; set; } public FilterMode filterMode { get; set; } public TextureWrapMode wrapMode { get; set; } }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        /// <summary>
        /// Returns true for any non-null bytes without decoding or resizing; Unity decodes PNG or
        /// JPG data and resizes the texture to fit.
        /// </summary>
        public bool LoadImage(byte[] data) => data != null;
        public void Apply() { }
        /// <summary>
        /// Every pixel reads as white and writes are dropped; EncodeToPNG gives an empty array
        /// rather than an image.
        /// </summary>
        public Color GetPixel(int x, int y) => Color.white;
        public void SetPixel(int x, int y, Color c) { }
        public void SetPixels(Color[] colors) { }
        public Color[] GetPixels() => new Color[width * height];
        public byte[] EncodeToPNG() => new byte[0];
    }
    public class RenderTexture : Texture { }
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; } = new Rect(0, 0, 100, 100);
        public Rect textureRect => rect;
        public Vector2 pivot { get; private set; }
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0));
        public Vector4 border => Vector4.zero;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = pivot };
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => Create(texture, rect, pivot);
    }
    public class Shader : Object { public static Shader Find(string name) => new Shader { name = name }; }
    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source) { shader = source?.shader; color = source?.color ?? Color.white; name = source?.name ?? ""; }
        public Material() : this((Shader)null) { }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public void SetFloat(string p, float v) => props[p] = v;
        public float GetFloat(string p) => props.TryGetValue(p, out var v) ? (float)v : 0;
        public void SetColor(string p, Color v) => props[p] = v;
        public void SetInt(string p, int v) => props[p] = v;
        public void SetTexture(string p, Texture v) => props[p] = v;
        public void SetVector(string p, Vector4 v) => props[p] = v;
        /// <summary>
        /// Claims every property exists; Unity checks the shader.
        /// </summary>
        public bool HasProperty(string p) => true;
    }
    public class Font : Object { public Font() { } public Font(string name) { this.name = name; } public bool dynamic => true; }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public class AudioClip : Object { public float length { get; set; } }
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }
        public float time { get; set; }
        /// <summary>
        /// Only flips the flag: nothing is heard, and isPlaying stays true until Stop, whereas
        /// Unity clears it when a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = clip != null;
        public void PlayOneShot(AudioClip c, float volumeScale = 1) { }
    }
    public class AudioListener : Behaviour { public static float volume { get; set; } = 1; }

    // ---- scene components without rendering ----
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
        public Material sharedMaterial { get => material; set => material = value; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public Vector2 size { get; set; }
    }
    public class MeshRenderer : Renderer { }
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Clear() { }
    }
    public class Collider2D : Behaviour { public bool isTrigger { get; set; } public Bounds bounds => new Bounds(transform.position, Vector3.zero); public bool OverlapPoint(Vector2 p) => false; }
    public class BoxCollider2D : Collider2D { public Vector2 size { get; set; } = Vector2.one; public Vector2 offset { get; set; } }
    public class PolygonCollider2D : Collider2D
    {
        readonly List<Vector2[]> paths = new List<Vector2[]> { new Vector2[0] };
        public Vector2[] points { get => paths[0]; set => paths[0] = value; }
        public int pathCount { get => paths.Count; set { while (paths.Count < value) paths.Add(new Vector2[0]); while (paths.Count > value) paths.RemoveAt(paths.Count - 1); } }
        public Vector2[] GetPath(int i) => paths[i];
        public void SetPath(int i, Vector2[] p) => paths[i] = p;
    }
    public class Animation : Behaviour
    {
        public AnimationClip clip { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Never plays and returns false; Unity returns true when the animation starts.
        /// </summary>
        public bool Play() => isPlaying = false;
        public bool Play(string name) => isPlaying = false;
        public void Stop() => isPlaying = false;
        public bool IsPlaying(string name) => false;
    }
    public class AnimationClip : Object { public float length { get; set; } }
    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1;
        public void Play(string state, int layer = -1, float normalizedTime = 0) { }
        public void SetTrigger(string name) { }
        public void SetBool(string name, bool v) { }
        public void SetInteger(string name, int v) { }
        public void SetFloat(string name, float v) { }
    }
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public class Camera : Behaviour
    {
        /// <summary>
        /// Finds any Camera; Unity's main is the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectOfType<Camera>();
        public float orthographicSize { get; set; } = 5;
        public bool orthographic { get; set; } = true;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        /// <summary>
        /// Ignores orthographicSize and the camera position: one world unit maps to one pixel, with
        /// world origin at the screen centre. For example, on 1280 by 720, world (0,0) maps to
        /// (640,360).
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(p.x + Screen.width / 2f, p.y + Screen.height / 2f, p.z);
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, p.z);
    }
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public float scaleFactor { get; set; } = 1;
        public float planeDistance { get; set; } = 100;
        public Canvas rootCanvas { get { var c = this; foreach (var p in GetComponentsInParent<Canvas>(true)) c = p; return c; } }
        public static void ForceUpdateCanvases() { }
    }
    public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }
    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }
    public class CanvasRenderer : Component { public Color GetColor() => Color.white; public void SetColor(Color c) { } public void SetAlpha(float a) { } }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam = null)
            => ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out var p) && rect.rect.Contains(p);
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // The camera argument is ignored, using the same centre-origin, pixel-per-unit
            // mapping, and the method always returns true, even where Unity would find no hit.
            var world = new Vector3(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f, 0);
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            var corners = new Vector3[4];
            var b = new Bounds(root.InverseTransformPoint(child.position), Vector3.zero);
            foreach (var rt in child.GetComponentsInChildren<RectTransform>())
            {
                rt.GetWorldCorners(corners);
                foreach (var c in corners) b.Encapsulate(root.InverseTransformPoint(c));
            }
            return b;
        }
        public static Bounds CalculateRelativeRectTransformBounds(Transform trans) => CalculateRelativeRectTransformBounds(trans, trans);
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => new Vector2(worldPoint.x + Screen.width / 2f, worldPoint.y + Screen.height / 2f);
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static float dpi => 96;
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; }
        public static ScreenOrientation orientation { get; set; }
        /// <summary>
        /// The fullscreen flag is ignored; only the size changes.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
    }
    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }
    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, A = 97, B = 98, C = 99, D = 100, F1 = 282, F2 = 283 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }
    /// <summary>No device: nothing pressed, no touches.</summary>
    public static class Input
    {
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new ArgumentOutOfRangeException(nameof(index), "Index out of bounds.");
        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButton(int b) => false;
        /// <summary>The frame a typed tap ("tap X Y") holds the left button down in, at mousePosition.</summary>
        internal static int tapFrame = -1;
        public static bool GetMouseButtonDown(int b) => b == 0 && Time.frameCount == tapFrame;
        public static bool GetMouseButtonUp(int b) => false;
        public static bool GetKey(KeyCode k) => false;
        public static bool GetKeyDown(KeyCode k) => false;
        public static bool GetKeyUp(KeyCode k) => false;
        public static float GetAxis(string name) => 0;
        public static bool multiTouchEnabled { get; set; }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The machine name stands in for the device ID; systemMemorySize is a fixed 4096 rather
        /// than the device's memory.
        /// </summary>
        public static string deviceUniqueIdentifier => Environment.MachineName;
        public static string deviceModel => "console";
        public static string deviceName => Environment.MachineName;
        public static string operatingSystem => Environment.OSVersion.ToString();
        public static int systemMemorySize => 4096;
    }

    public class AndroidJavaObject : IDisposable
    {
        // The Java class's stand-in of the same full name (stubs/UnityEngine/AndroidDevice.cs), called by method name.
        readonly object instance;
        public AndroidJavaObject(string className, params object[] args)
        {
            var type = typeof(AndroidJavaObject).Assembly.GetType(className);
            instance = type == null ? null : Activator.CreateInstance(type, args);
        }
        public T Call<T>(string method, params object[] args)
        {
            // The call is resolved by reflection on a C# type of the class's full name, not
            // through Java; a missing class or method gives default(T). CallStatic, Get and
            // GetStatic always give default.
            var m = instance?.GetType().GetMethod(method);
            return m == null ? default : (T)m.Invoke(instance, args);
        }
        public void Call(string method, params object[] args) => Call<object>(method, args);
        public T CallStatic<T>(string method, params object[] args) => default;
        public T Get<T>(string field) => default;
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T GetStatic<T>(string field) => default;
    }

    // ---- attributes ----
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type a, Type b) { m_Type0 = a; m_Type1 = b; }
        public RequireComponent(Type a, Type b, Type c) { m_Type0 = a; m_Type1 = b; m_Type2 = c; }
    }
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
    public sealed class DisallowMultipleComponent : Attribute { }
    public sealed class ExecuteInEditMode : Attribute { }
    public sealed class ExecuteAlways : Attribute { }
    public class PropertyAttribute : Attribute { }
    public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public sealed class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    public sealed class MultilineAttribute : PropertyAttribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
    public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
    public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute { }

    // ---- immediate-mode GUI (a debug panel): draws nothing ----
    public class GUIStyle { public int fontSize { get; set; } public bool wordWrap { get; set; } public RectOffset padding { get; set; } = new RectOffset(); public Color textColor { get; set; } public GUIStyle() { } public GUIStyle(GUIStyle other) { } }
    public class GUILayoutOption { }
    public static class GUILayout
    {
        public static Vector2 BeginScrollView(Vector2 scroll, params GUILayoutOption[] o) => scroll;
        public static void EndScrollView() { }
        public static void BeginVertical(params GUILayoutOption[] o) { }
        public static void EndVertical() { }
        public static void BeginHorizontal(params GUILayoutOption[] o) { }
        public static void EndHorizontal() { }
        public static string TextArea(string text, params GUILayoutOption[] o) => text;
        public static string TextArea(string text, GUIStyle style, params GUILayoutOption[] o) { drawn?.Add("TextArea \"" + text.Replace("\n", "\\n") + "\""); return text; }
        public static void Label(string text, params GUILayoutOption[] o) { }
        /// <summary>What an OnGUI pass draws (the screen dump shows it); the button typed as "gui LABEL" is pressed in the next pass.</summary>
        internal static System.Collections.Generic.List<string> drawn;
        internal static string pressed;
        public static bool Button(string text, params GUILayoutOption[] o)
        {
            drawn?.Add("[GUI Button " + text + "]");
            // A button reports pressed exactly once, for the label queued in pressed, and then
            // clears it; otherwise nothing is drawn or clicked.
            if (text != pressed) return false;
            pressed = null;
            return true;
        }
        public static GUILayoutOption ExpandHeight(bool expand) => new GUILayoutOption();
        public static GUILayoutOption ExpandWidth(bool expand) => new GUILayoutOption();
        public static GUILayoutOption MaxWidth(float w) => new GUILayoutOption();
        public static GUILayoutOption MinWidth(float w) => new GUILayoutOption();
        public static GUILayoutOption Width(float w) => new GUILayoutOption();
        public static GUILayoutOption Height(float h) => new GUILayoutOption();
    }
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        /// <summary>
        /// Never reports a click; Unity returns true on the frame the user clicks the button.
        /// </summary>
        public static bool Button(Rect r, string text) => false;
        public static void Label(Rect r, string text) { }
    }
}

namespace UnityEngine.Assertions
{
    public static class Assert
    {
        public static bool raiseExceptions { get; set; }
        public static void IsTrue(bool condition, string message = null) { if (!condition) Fail(message); }
        public static void IsNotNull(object value, string message = null) { if (value == null || (value is Object o && !o)) Fail(message); }
        static void Fail(string message) { if (raiseExceptions) throw new Exception("Assertion failed. " + message); Debug.LogAssertion("Assertion failed. " + message); }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}

namespace UnityEngine.Internal
{
    public sealed class DefaultValueAttribute : Attribute { public DefaultValueAttribute(string value) { } }
    public sealed class ExcludeFromDocsAttribute : Attribute { }
}

namespace UnityEngine.Rendering
{
    public enum CompareFunction { Disabled, Never, Less, Equal, LessEqual, Greater, NotEqual, GreaterEqual, Always }
    public class SortingGroup : Behaviour { public int sortingOrder { get; set; } public string sortingLayerName { get; set; } }
}

namespace UnityEngine.Sprites
{
    public static class DataUtility
    {
        public static Vector4 GetOuterUV(Sprite sprite) => new Vector4(0, 0, 1, 1);
        public static Vector4 GetInnerUV(Sprite sprite) => new Vector4(0, 0, 1, 1);
        public static Vector4 GetPadding(Sprite sprite) => Vector4.zero;
        public static Vector2 GetMinSize(Sprite sprite) => Vector2.zero;
    }
}

namespace UnityEngine.U2D
{
    /// <summary>An atlas placeholder: GetSprite gives a blank sprite of that name.</summary>
    public class SpriteAtlas : Object
    {
        public string tag => name;
        public int spriteCount => 0;
        public int GetSprites(Sprite[] sprites) => 0;
        /// <summary>
        /// Always makes a new blank sprite of any name; Unity returns null for a sprite the atlas
        /// doesn't contain.
        /// </summary>
        public Sprite GetSprite(string name) => new Sprite { name = name };
        public bool CanBindTo(Sprite sprite) => true;
    }
    public static class SpriteAtlasManager
    {
        /// <summary>
        /// Nothing in this class raises the event, so late-binding handlers are never asked for an
        /// atlas.
        /// </summary>
        public static event RequestAtlasCallback atlasRequested;
        public delegate void RequestAtlasCallback(string tag, Action<SpriteAtlas> action);
    }
}

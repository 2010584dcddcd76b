// Stand-in for the Unity engine: what the editor and the screen would give a console host. Prefabs read from
// small text files, Resources read from files, a text dump of the active UI tree, and typed commands.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        // ---------------- prefabs ----------------
        /// <summary>
        /// Builds a prefab (an asset: no lifecycle until instantiated) from its text. Lines:
        ///   root TYPE [TYPE...]        components on the root (the first names the view);
        ///   child PATH [TYPE...]       a child object at PATH under the root with those components;
        ///   FIELD N                    an array/list field of the root gets N children;
        ///   FIELD TYPE [TYPE...]       the child made for FIELD carries those components (e.g. a pool template);
        ///   FIELD VALUE                a number/text/enum field of the root gets VALUE.
        ///   FIELD/SUB ...              the same for a field of a [Serializable] class the root holds (made, never null);
        ///   PATH/FIELD .               a component field of the object at PATH is that object's own component;
        ///   PATH/FIELD -               the field is left empty (None in the editor: the code finds the object itself);
        ///   wire PATH TYPE.MEMBER X [ARG] what the editor wires: an event of the component TYPE at PATH calls the view's method X
        ///                              (with the component at ARG, a path under the root, as its argument: copies keep their own),
        ///                              or a property of it is set to the object X (a path under the root) or to the value X
        ///                              (a number, bool or enum: an editor setting such as a ToggleGroup's allowSwitchOff);
        ///   size PATH W H              the object at PATH is W by H (the editor's size; 100 by 100 otherwise).
        /// Every public or [SerializeField] field of an engine type (GameObject, Transform, Text, Button, Image,
        /// Toggle...) or a game component is filled with a child object named after the field, as a prefab would.
        /// Art (Sprite, Material, Font, AudioClip...) fields get blank placeholders. '#' starts a comment.
        /// </summary>
        public static GameObject ReadPrefab(string name, string text) => MakeAsset(() =>
        {
            var root = new GameObject(Path.GetFileNameWithoutExtension(name));
            root.AddComponent<RectTransform>();
            var rt = (RectTransform)root.transform;
            rt.anchorMin = Vector2.zero; rt.anchorMax = Vector2.one; rt.sizeDelta = Vector2.zero;
            var extra = new Dictionary<string, string[]>();
            var late = new List<string[]>(); // wire and size lines: applied once every object is made
            foreach (var raw in text.Split('\n'))
            {
                var line = raw.Split('#')[0].Trim();
                if (line.Length == 0) continue;
                var parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (parts[0] == "root") foreach (var t in parts.Skip(1)) Furnish(root.AddComponent(ResolveType(t)));
                else if (parts[0] == "child")
                {
                    var c = MakeChild(root.transform, parts[1]);
                    foreach (var t in parts.Skip(2))
                        if (Furnish(c.AddComponent(ResolveType(t))) is MonoBehaviour mb && mb.GetType().Assembly != engine) // its lines "PATH/FIELD ..." come before
                            Fill(mb, extra.Where(kv => kv.Key.StartsWith(parts[1] + "/")).ToDictionary(kv => kv.Key.Substring(parts[1].Length + 1), kv => kv.Value), 1);
                }
                else if (parts[0] == "wire" || parts[0] == "size") late.Add(parts);
                else extra[parts[0]] = parts.Skip(1).ToArray();
            }
            foreach (var c in root.components.OfType<MonoBehaviour>().ToArray()) Fill(c, extra, 0);
            foreach (var w in late)
                if (w[0] == "size") ((RectTransform)MakeChild(root.transform, w[1]).transform).sizeDelta = new Vector2(float.Parse(w[2], CultureInfo.InvariantCulture), float.Parse(w[3], CultureInfo.InvariantCulture));
                else Wire(root, MakeChild(root.transform, w[1]), w[2], w[3], w.ElementAtOrDefault(4));
            return root;
        });

        /// <summary>A component type by full or simple name, from any loaded assembly.</summary>
        public static Type ResolveType(string name)
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = a.GetType(name, false);
                if (t != null) return t;
            }
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] ts;
                try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(x => x != null).ToArray(); }
                var t = ts.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
                if (t != null) return t;
            }
            throw new ArgumentException("No component type named " + name);
        }
        static GameObject MakeChild(Transform parent, string path)
        {
            var t = parent;
            foreach (var part in path.Split('/'))
            {
                var next = t.Find(part);
                if (next == null)
                {
                    var g = new GameObject(part);
                    g.AddComponent<RectTransform>();
                    g.transform.parentT = t; t.children.Add(g.transform);
                    next = g.transform;
                }
                t = next;
            }
            return t.go;
        }
        static readonly Dictionary<Type, Type> concrete = new Dictionary<Type, Type>
        {
            { typeof(Graphic), typeof(Image) }, { typeof(MaskableGraphic), typeof(Image) }, { typeof(Selectable), typeof(Button) },
            { typeof(Component), typeof(RectTransform) }, { typeof(Behaviour), typeof(CanvasGroup) }, { typeof(LayoutGroup), typeof(VerticalLayoutGroup) },
        };
        static void Fill(MonoBehaviour c, Dictionary<string, string[]> extra, int depth, object target = null, string prefix = "")
        {
            target = target ?? c;
            for (var type = target.GetType(); type != null && type.Assembly != engine; type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.IsNotSerialized || f.GetCustomAttribute<HideInInspector>() != null) continue;
                    string key = prefix + f.Name;
                    extra.TryGetValue(key, out var spec);
                    var ft = f.FieldType;
                    if (spec != null && spec.Length > 0 && !IsCollection(ft) && !typeof(Object).IsAssignableFrom(ft)) { f.SetValue(target, Parse(string.Join(" ", spec), ft)); continue; }
                    if (spec != null && spec.Length == 1 && spec[0] == "." && typeof(Component).IsAssignableFrom(ft)) { f.SetValue(target, c.GetComponent(ft)); continue; }
                    if (spec != null && spec.Length == 1 && spec[0] == "-") continue;
                    if (IsCollection(ft))
                    {
                        var et = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
                        int n = spec != null && spec.Length > 0 && int.TryParse(spec[0], out var k) ? k : 0;
                        // Unity never leaves a serialized array or list null: an empty one.
                        if (!typeof(Object).IsAssignableFrom(et) && n == 0) { if (f.GetValue(target) == null) f.SetValue(target, ft.IsArray ? Array.CreateInstance(et, 0) : Activator.CreateInstance(ft)); continue; }
                        var items = Enumerable.Range(0, n).Select(i => Inlined(et) ? FillNew(c, extra, depth, et, key + i + "/") : Make(c, key + i, et, spec?.Skip(1).ToArray(), depth)).ToList();
                        if (ft.IsArray) { var arr = Array.CreateInstance(et, n); for (int i = 0; i < n; i++) arr.SetValue(items[i], i); f.SetValue(target, arr); }
                        else { var l = (System.Collections.IList)Activator.CreateInstance(ft); foreach (var x in items) l.Add(x); f.SetValue(target, l); }
                        continue;
                    }
                    // A [Serializable] class is inlined, as Unity does: never null; its fields are lines "FIELD/SUB ..." and children FIELD/SUB.
                    if (Inlined(ft) && depth <= 3)
                    {
                        var inner = f.GetValue(target) ?? Activator.CreateInstance(ft);
                        f.SetValue(target, inner);
                        Fill(c, extra, depth + 1, inner, key + "/");
                        continue;
                    }
                    if (!typeof(Object).IsAssignableFrom(ft) || (f.GetValue(target) as Object) != null) continue;
                    var made = Make(c, key, ft, spec, depth);
                    if (made != null) f.SetValue(target, made);
                }
        }
        static void Wire(GameObject root, GameObject at, string member, string value, string arg)
        {
            var comp = at.GetComponent(ResolveType(member.Substring(0, member.IndexOf('.'))));
            var p = comp.GetType().GetProperty(member.Substring(member.IndexOf('.') + 1));
            if (p.GetValue(comp) is Events.UnityEventBase e)
            {
                var view = root.GetComponents<MonoBehaviour>().First(m => m.GetType().Assembly != engine);
                var m = view.GetType().GetMethod(value);
                if (arg != null) e.persistent.Add(new Action(new WiredCall { view = view, method = m, arg = MakeChild(root.transform, arg).GetComponent(m.GetParameters()[0].ParameterType) }.Invoke));
                else e.persistent.Add(m.CreateDelegate(System.Linq.Expressions.Expression.GetDelegateType(m.GetParameters().Select(x => x.ParameterType).Append(typeof(void)).ToArray()), view));
            }
            else p.SetValue(comp, typeof(Object).IsAssignableFrom(p.PropertyType) ? MakeChild(root.transform, value).GetComponent(p.PropertyType) : Parse(value, p.PropertyType));
        }
        /// <summary>A call wired in the editor with an object argument (Instantiate binds a copy to the copies of both).</summary>
        internal sealed class WiredCall
        {
            public Object view, arg;
            public MethodInfo method;
            public void Invoke() => method.Invoke(view, new object[] { arg });
        }
        static object FillNew(MonoBehaviour c, Dictionary<string, string[]> extra, int depth, Type t, string prefix) { var o = Activator.CreateInstance(t); Fill(c, extra, depth + 1, o, prefix); return o; }
        /// <summary>What an editor-made widget always has: a scroll view's Viewport/Content.</summary>
        static Component Furnish(Component c)
        {
            if (c is ScrollRect sr && sr.content == null)
            {
                var viewport = MakeChild(c.transform, "Viewport");
                sr.viewport = (RectTransform)viewport.transform;
                sr.content = (RectTransform)MakeChild(viewport.transform, "Content").transform;
            }
            return c;
        }
        static bool Inlined(Type t) => t.IsClass && t.IsSerializable && !t.IsGenericType && !(t.Namespace ?? "").StartsWith("System") && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null;
        static bool IsCollection(Type t) => t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
        static object Make(MonoBehaviour owner, string name, Type t, string[] components, int depth)
        {
            if (!typeof(Object).IsAssignableFrom(t)) return t.IsValueType ? Activator.CreateInstance(t) : t == typeof(string) ? "" : null;
            if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject))
                return t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null ? null : MakeAsset(() => { var o = (Object)Activator.CreateInstance(t); o.name = name; return o; });
            if (depth > 3) return null;
            var existing = owner.transform.Find(name) ?? owner.GetComponentsInChildren<Transform>(true).FirstOrDefault(x => x.name == name); // a child line may place it deeper
            var go = existing != null ? existing.go : MakeChild(owner.transform, name);
            foreach (var ct in components ?? new string[0])
                if (go.GetComponent(ResolveType(ct)) == null && Furnish(go.AddComponent(ResolveType(ct))) is MonoBehaviour added && added.GetType().Assembly != engine)
                    Fill(added, new Dictionary<string, string[]>(), depth + 1);
            if (t == typeof(GameObject)) return go;
            if (t == typeof(Transform) || t == typeof(RectTransform)) return go.transform;
            var real = concrete.TryGetValue(t, out var ct2) ? ct2 : t;
            if (real.IsAbstract) return null;
            var comp = go.GetComponent(t) ?? Furnish(go.AddComponent(real));
            if (comp is MonoBehaviour mb && mb.GetType().Assembly != engine && existing == null) Fill(mb, new Dictionary<string, string[]>(), depth + 1);
            return comp;
        }
        static object Parse(string s, Type t)
        {
            if (t == typeof(string)) return s;
            if (t.IsEnum) return Enum.Parse(t, s, true);
            if (t == typeof(bool)) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
            // An object argument (an item wired to a handler in the editor) is given by its path.
            if (typeof(Component).IsAssignableFrom(t)) return FindPath(s)?.GetComponent(t);
            if (t == typeof(GameObject)) return FindPath(s);
            return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }

        /// <summary>Default asset source: files under dataPath/Resources (a prefab text, or bytes for a TextAsset); art types a blank placeholder.</summary>
        static Object LoadResourceFile(string path, Type type)
        {
            string basePath = Path.Combine(Application.dataPath, path);
            string dir = Path.GetDirectoryName(basePath), stem = Path.GetFileName(basePath);
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == stem || Path.GetFileName(f) == stem) : null;
            if (file != null && (type == typeof(GameObject) || type == typeof(Object))) return ReadPrefab(file, File.ReadAllText(file));
            if (file != null && type == typeof(TextAsset)) return new TextAsset(File.ReadAllBytes(file)) { name = stem };
            if (type == typeof(GameObject) || type == typeof(TextAsset) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type)) return null;
            if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
            return MakeAsset(() => { var o = (Object)Activator.CreateInstance(type); o.name = stem; return o; });
        }

        // ---------------- the screen ----------------
        /// <summary>The active objects as an indented tree: name, widgets and their values, each view's public handlers.</summary>
        public static string Dump()
        {
            var sb = new StringBuilder();
            foreach (var g in Roots) if (g.activeInHierarchy) DumpTree(g, 0, sb);
            return sb.ToString();
        }
        static void DumpTree(GameObject g, int depth, StringBuilder sb)
        {
            sb.Append(' ', depth * 2).Append(g.name);
            foreach (var c in g.components)
            {
                switch (c)
                {
                    case Text t: sb.Append(" \"").Append(t.text.Replace("\n", "\\n")).Append('"'); break;
                    case Toggle t: sb.Append(" [Toggle ").Append(t.isOn ? "on" : "off").Append(']'); break;
                    case Slider s: sb.Append(" [Slider ").Append(s.value.ToString(CultureInfo.InvariantCulture)).Append(']'); break;
                    case InputField i: sb.Append(" [Input \"").Append(i.text).Append("\"]"); break;
                    case Dropdown d: sb.Append(" [Dropdown ").Append(d.value).Append(']'); break;
                    case Button b: sb.Append(b.IsInteractable() ? " [Button]" : " [Button disabled]"); break;
                    case MonoBehaviour mb when mb.GetType().Assembly != engine:
                        sb.Append(" <").Append(mb.GetType().Name);
                        var hs = Handlers(mb.GetType()).Select(m => m.Name + "(" + string.Join(",", m.GetParameters().Select(p => p.ParameterType.Name)) + ")").ToArray();
                        if (hs.Length > 0) sb.Append(": ").Append(string.Join(" ", hs));
                        sb.Append('>');
                        break;
                }
            }
            sb.Append('\n');
            foreach (var c in g.components)
                if (c is MonoBehaviour mb && mb.isActiveAndEnabled && gui.TryGetValue(mb, out var drawn))
                    foreach (var l in drawn) sb.Append(' ', depth * 2 + 2).Append(l).Append('\n');
            foreach (var ch in g.transform.children) if (ch.go.activeSelf) DumpTree(ch.go, depth + 1, sb);
        }
        static IEnumerable<MethodInfo> Handlers(Type t) => t.GetMethods(BindingFlags.Instance | BindingFlags.Public)
            .Where(m => m.Name.StartsWith("On") && m.DeclaringType.Assembly != engine && !m.IsSpecialName && m.GetParameters().All(p => Parseable(p.ParameterType)));
        static bool Parseable(Type t) => t == typeof(string) || t.IsPrimitive || t.IsEnum;

        static string PathOf(Transform t) => t.parentT == null ? t.go.name : PathOf(t.parentT) + "/" + t.go.name;
        /// <summary>An active object by path from a root, or the first whose path ends with it.</summary>
        public static GameObject FindPath(string path)
        {
            var g = GameObject.Find(path);
            if (g != null) return g;
            foreach (var o in objects.ToArray())
                if (o.activeInHierarchy && ("/" + PathOf(o.transform)).EndsWith("/" + path)) return o;
            return null;
        }

        // ---------------- commands ----------------
        /// <summary>
        /// Runs one typed command and returns what it prints: dump | click PATH | toggle PATH | press PATH | drag PATH PATH | type PATH TEXT |
        /// call VIEW.METHOD [ARGS] | wait SECONDS | tap X Y (the mouse at a screen point) | gui LABEL (an OnGUI button) | quit.
        /// </summary>
        public static string Command(string line)
        {
            var parts = (line ?? "").Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return "";
            string arg = parts.Length > 1 ? parts[1] : "", rest = parts.Length > 2 ? parts[2] : "";
            switch (parts[0])
            {
                case "dump": return Dump();
                case "wait": Run(float.Parse(arg, CultureInfo.InvariantCulture)); return "";
                case "tap": Input.mousePosition = new Vector3(float.Parse(arg, CultureInfo.InvariantCulture), float.Parse(rest, CultureInfo.InvariantCulture)); Input.tapFrame = Time.frameCount + 1; return "";
                case "gui": GUILayout.pressed = (arg + " " + rest).Trim(); return "";
                case "quit": Application.Quit(); return "";
                case "click":
                case "toggle":
                case "press":
                {
                    var g = FindPath(arg);
                    if (g == null) return "no active object " + arg;
                    var data = new PointerEventData(EventSystem.current) { position = Vector2.zero };
                    // press: the pointer goes down and stays down (a long press).
                    bool hit = parts[0] == "press" ? ExecuteEvents.Execute(g, data, ExecuteEvents.pointerDownHandler)
                        : ExecuteEvents.Execute(g, data, ExecuteEvents.pointerClickHandler);
                    return hit ? "" : "nothing to click on " + arg;
                }
                case "drag":
                {
                    // drag FROM TO: the pointer picks FROM up, lets go over TO.
                    GameObject from = FindPath(arg), to = FindPath(rest);
                    if (from == null || to == null) return "no active object " + (from == null ? arg : rest);
                    var data = new PointerEventData(EventSystem.current) { position = Vector2.zero, pointerDrag = from };
                    ExecuteEvents.Execute(from, data, ExecuteEvents.beginDragHandler);
                    ExecuteEvents.Execute(to, data, ExecuteEvents.dropHandler);
                    ExecuteEvents.Execute(from, data, ExecuteEvents.endDragHandler);
                    return "";
                }
                case "type":
                {
                    var g = FindPath(arg);
                    var input = g?.GetComponent<InputField>();
                    if (input == null) return "no input field " + arg;
                    input.ActivateInputField();
                    input.text = rest;
                    input.DeactivateInputField();
                    return "";
                }
                case "call":
                {
                    int dot = arg.LastIndexOf('.');
                    if (dot < 0) return "usage: call VIEW.METHOD [ARGS]";
                    string view = arg.Substring(0, dot), method = arg.Substring(dot + 1);
                    var args = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    var target = behaviours.FirstOrDefault(b => b.isActiveAndEnabled && (b.GetType().Name == view || b.GetType().FullName == view))
                        ?? FindPath(view)?.GetComponents<MonoBehaviour>().FirstOrDefault(b => b.GetType().Assembly != engine);
                    if (target == null) return "no active view " + view;
                    var m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                    if (m == null) return $"{view} has no public {method} taking {args.Length} arguments";
                    try { m.Invoke(target, m.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray()); }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return "threw " + e.InnerException.Message; }
                    return "";
                }
                default: return "unknown command: " + parts[0];
            }
        }

        /// <summary>
        /// The host loop: runs frames of dt at real pace and the commands typed on input (one per frame),
        /// printing their output, until quit, Application.Quit or the end of input; a typed `wait SECONDS` lets that
        /// much real time pass before the next command; '#' starts a comment. On quitting, as the player: OnApplicationQuit, then the
        /// scene's objects are destroyed.
        /// </summary>
        public static void RunConsole(TextReader input, TextWriter output, float dt = 1f / 30f)
        {
            var lines = new BlockingCollection<string>();
            var reader = new System.Threading.Thread(() => { string l; while ((l = input.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true };
            reader.Start();
            var clock = System.Diagnostics.Stopwatch.StartNew();
            double next = 0, hold = 0;
            while (!Application.quitRequested)
            {
                if (clock.ElapsedMilliseconds >= hold && lines.TryTake(out var typed))
                {
                    output.WriteLine("> " + typed);
                    var line = typed.Split('#')[0].Trim(); // '#' starts a comment
                    if (line.StartsWith("wait ")) hold = clock.ElapsedMilliseconds + 1000 * double.Parse(line.Substring(5), CultureInfo.InvariantCulture);
                    else
                    {
                        var r = Command(line);
                        if (r.Length > 0) output.Write(r.EndsWith("\n") ? r : r + "\n");
                    }
                }
                else if (lines.IsCompleted && clock.ElapsedMilliseconds >= hold) break;
                Frame(dt);
                next += dt * 1000;
                int sleep = (int)(next - clock.ElapsedMilliseconds);
                if (sleep > 0) System.Threading.Thread.Sleep(sleep);
            }
            foreach (var b in behaviours.ToArray()) Send(b, "OnApplicationQuit");
            foreach (var g in Roots) DestroyNow(g);
        }
    }
}

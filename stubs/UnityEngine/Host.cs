// Stand-in for Unity's engine (UnityEngine): MonoBehaviour, coroutines, scenes and the Host that runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal override void Cloned() => awoken = started = false;
        public static void print(object message) => Debug.Log(message);
        public Coroutine StartCoroutine(IEnumerator routine) => Host.Run(this, routine, null);
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            var m = Host.Method(GetType(), methodName, null) ?? Host.Method(GetType(), methodName, new[] { value?.GetType() ?? typeof(object) });
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Host.Run(this, (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }), methodName);
        }
        public void StopCoroutine(string methodName) { foreach (var c in Host.routines.Where(c => c.owner == this && c.name == methodName)) c.done = true; }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in Host.routines.Where(c => c.owner == this && c.stack.Contains(routine))) c.done = true; }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopAllCoroutines() { foreach (var c in Host.routines.Where(c => c.owner == this)) c.done = true; }
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.time + time));
        public void CancelInvoke() => Host.invokes.RemoveAll(i => i.mb == this);
        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.mb == this && i.name == methodName);
        public bool IsInvoking(string methodName) => Host.invokes.Any(i => i.mb == this && i.name == methodName);
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float s; public WaitForSeconds(float seconds) { s = seconds; } }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string name;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal double until;
        internal int frame;
        internal bool done;
    }

    public struct Scene { public string name { get; internal set; } }

    namespace SceneManagement
    {
        public static class SceneManager
        {
            public static Scene GetActiveScene() => new Scene { name = Host.scene };
            public static void LoadScene(string sceneName) => Host.pending = sceneName;
        }
    }

    public static class Host
    {
        internal static List<GameObject> objs = new List<GameObject>(), prefabs = new List<GameObject>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<(MonoBehaviour mb, string name, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static Dictionary<string, Func<string, byte[], byte[]>> servers = new Dictionary<string, Func<string, byte[], byte[]>>(StringComparer.OrdinalIgnoreCase);
        internal static HashSet<(int, int)> touching = new HashSet<(int, int)>();
        internal static List<string> sounds = new List<string>();
        internal static List<Event> guiNext = new List<Event>();
        internal static string scene = "", pending;
        internal static bool building;
        internal static double time, unscaled;
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static event Action<float> Tweens;
        public static event Action Resetting;

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static void RegisterResource(string path, Object obj) => resources[path] = obj;
        public static void RegisterServer(string hostName, Func<string, byte[], byte[]> handler) => servers[hostName] = handler;
        public static IEnumerable<GameObject> SceneObjects => objs.Where(g => !g.dead).ToList();
        public static List<string> TakeSounds() { var s = sounds.ToList(); sounds.Clear(); return s; }

        public static GameObject Prefab(GameObject go)
        {
            foreach (var t in go.transform.Tree()) { t.gameObject.prefab = true; objs.Remove(t.gameObject); prefabs.Add(t.gameObject); }
            return go;
        }

        public static void Reset(string persistentDataPath)
        {
            foreach (var g in objs.Concat(prefabs).ToList()) Kill(g, false);
            objs.Clear(); prefabs.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear(); touching.Clear(); sounds.Clear(); guiNext.Clear();
            Resetting?.Invoke();
            pending = null; scene = ""; Event.current = new Event { type = EventType.Repaint };
            time = unscaled = 0; Time.frameCount = 0; Time.timeScale = 1; Time.deltaTime = Time.unscaledDeltaTime = 0;
            Input.Clear(); Input.mousePosition = Vector3.zero; Input.next = new Input.State();
            // Random is seeded with 0 on every reset, so runs repeat, unlike Unity, which seeds it
            // differently each launch.
            Random.InitState(0);
            Application.persistentDataPath = persistentDataPath;
            PlayerPrefs.Load();
        }

        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out var build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
            // Objects of the old scene go without OnDisable or OnDestroy, unlike Unity, which
            // calls both when it unloads a scene.
            foreach (var g in objs.ToList()) Kill(g, false);
            objs.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear(); touching.Clear();
            scene = name;
            building = true;
            try { build(); } finally { building = false; }
            foreach (var g in objs.ToList()) if (g.activeInHierarchy) Wake(g, true);
        }

        public static void Tap(float x, float y)
        {
            // A tap holds the button for the next frame only, and its MouseUp reaches OnGUI in
            // that same frame, unlike a real touch that spans several frames.
            Input.next.down = Input.next.held = true; Input.next.pos = new Vector3(x, y, 0);
            guiNext.Add(new Event { type = EventType.MouseDown, mousePosition = new Vector2(x, Screen.height - y) });
            guiNext.Add(new Event { type = EventType.MouseUp, mousePosition = new Vector2(x, Screen.height - y) });
        }

        public static void Drag(float x1, float y1, float x2, float y2)
        {
            for (int i = 0; i < 40; i++)
            {
                var g = Vector2.Lerp(new Vector2(x1, y1), new Vector2(x2, y2), i / 39f);
                Input.next.down = i == 0; Input.next.held = true; Input.next.pos = new Vector3(g.x, Screen.height - g.y, 0);
                guiNext.Add(new Event { type = i == 0 ? EventType.MouseDown : EventType.MouseDrag, mousePosition = g });
                if (i == 39) guiNext.Add(new Event { type = EventType.MouseUp, mousePosition = g });
                Frame();
            }
        }

        public static void Key(KeyCode k) => Input.next.keys.Add(k);
        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

        public static void Frame()
        {
            Time.frameCount++;
            // Each frame advances exactly 1/60 s of unscaled time, unlike Unity, where deltaTime
            // is the measured length of the last frame.
            Time.unscaledDeltaTime = 1 / 60f;
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            time += Time.deltaTime; unscaled += Time.unscaledDeltaTime;
            Input.Begin();
            var gui = guiNext.ToList(); guiNext.Clear();
            // Triggers are checked once per frame before Update, and FixedUpdate is never called,
            // unlike Unity's fixed-rate physics loop.
            Triggers();
            foreach (var mb in Behaviours()) if (mb.awoken && !mb.started && mb.isActiveAndEnabled && !mb.Dead) Start(mb);
            Each("Update");
            foreach (var inv in invokes.ToList())
                if (inv.due <= time + 1e-6 && invokes.Remove(inv) && !inv.mb.Dead) Call(inv.mb, inv.name);
            foreach (var c in routines.ToList()) if (!c.done && Ready(c)) Step(c);
            routines.RemoveAll(c => c.done);
            try { Tweens?.Invoke(Time.deltaTime); } catch (Exception e) { Report(e, "tweens"); }
            Each("LateUpdate");
            // OnGUI gets the queued input events or, if there are none, one Repaint, and never a
            // Layout event, whereas Unity sends Layout before each event and repaints every frame.
            if (gui.Count == 0) gui.Add(new Event { type = EventType.Repaint });
            foreach (var e in gui) { Event.current = e; Each("OnGUI"); }
            Event.current = new Event { type = EventType.Repaint };
            foreach (var d in destroys.ToList()) if (d.due <= time + 1e-6) { destroys.Remove(d); Kill(d.obj, true); }
            Input.Clear();
            if (pending != null) { var s = pending; pending = null; LoadScene(s); }
        }

        /// <summary>
        /// Messages run in the order of the objs list and of each object's components, while Unity
        /// guarantees no order across scripts without execution order settings.
        /// </summary>
        static List<MonoBehaviour> Behaviours() => objs.ToList().SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();
        static void Each(string m)
        {
            foreach (var mb in Behaviours()) if (mb.started && !mb.Dead && mb.isActiveAndEnabled) Call(mb, m);
        }

        static Dictionary<(Type, string, string), MethodInfo> methods = new Dictionary<(Type, string, string), MethodInfo>();
        internal static MethodInfo Method(Type t, string name, Type[] args)
        {
            args = args ?? Type.EmptyTypes;
            var key = (t, name, string.Join(",", args.Select(a => a.Name)));
            if (methods.TryGetValue(key, out var m)) return m;
            for (var b = t; m == null && b != null && b != typeof(MonoBehaviour); b = b.BaseType)
                m = b.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
            return methods[key] = m;
        }

        internal static object Call(MonoBehaviour mb, string name, Collider arg = null)
        {
            var m = Method(mb.GetType(), name, arg is null ? null : new[] { typeof(Collider) });
            if (m == null) return null;
            try { return m.Invoke(mb, arg is null ? null : new object[] { arg }); }
            catch (TargetInvocationException e) { Report(e.InnerException, mb.GetType().Name + "." + name); }
            return null;
        }

        static void Report(Exception e, string where) => Console.WriteLine(e.GetType().Name + ": " + e.Message + " (in " + where + ")");

        static void Start(MonoBehaviour mb)
        {
            mb.started = true;
            if (Call(mb, "Start") is IEnumerator e) Run(mb, e, "Start");
        }

        internal static void Wake(GameObject g, bool onlyNew = false)
        {
            foreach (var c in g.comps.ToList())
            {
                if (c.Dead || !g.activeInHierarchy) return;
                if (c is AudioSource a && a.playOnAwake && (!onlyNew || !a.woke)) { a.woke = true; a.Play(); }
                if (!(c is MonoBehaviour mb) || onlyNew && mb.awoken) continue;
                if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
                if (mb.on && !mb.Dead && g.activeInHierarchy) Call(mb, "OnEnable");
            }
        }

        static bool Live(GameObject g) => !g.prefab && !building && !g.dead && scene != "";

        internal static void SetActive(GameObject g, bool value)
        {
            if (g.activeSelfField == value) return;
            var before = g.transform.Tree().Where(t => t.gameObject.activeInHierarchy).ToList();
            g.activeSelfField = value;
            if (!Live(g)) return;
            if (value) { foreach (var t in g.transform.Tree().ToList()) if (t.gameObject.activeInHierarchy) Wake(t.gameObject); }
            else foreach (var t in before)
                    foreach (var mb in t.gameObject.comps.OfType<MonoBehaviour>().ToList())
                    {
                        foreach (var c in routines.Where(c => c.owner == mb)) c.done = true;
                        if (mb.on && mb.awoken) Call(mb, "OnDisable");
                    }
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.on == value) return;
            b.on = value;
            if (b is MonoBehaviour mb && Live(b.gameObject) && b.gameObject.activeInHierarchy && mb.awoken) Call(mb, value ? "OnEnable" : "OnDisable");
        }

        internal static Component Add(GameObject g, Type t)
        {
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
                if (g.GetComponent(r.type) == null) Add(g, r.type);
            if (typeof(Transform).IsAssignableFrom(t)) return g.transform;
            var c = (Component)Activator.CreateInstance(t, true);
            c.gameObject = g;
            g.comps.Add(c);
            if (Live(g) && g.activeInHierarchy) Wake(g, true);
            return c;
        }

        internal static void Kill(Object o, bool callbacks)
        {
            // Destroying a Transform does nothing here, whereas Unity refuses it with an error.
            if (o is null || o.dead) return;
            if (o is GameObject g)
            {
                foreach (var t in g.transform.Tree().Reverse().ToList())
                {
                    var x = t.gameObject;
                    foreach (var mb in x.comps.OfType<MonoBehaviour>().ToList())
                    {
                        if (callbacks && Live(x) && mb.awoken)
                        {
                            if (mb.on && x.activeInHierarchy) Call(mb, "OnDisable");
                            Call(mb, "OnDestroy");
                        }
                        mb.dead = true;
                    }
                    x.dead = true;
                    objs.Remove(x); prefabs.Remove(x);
                }
                g.transform.p?.kids.Remove(g.transform);
            }
            else if (o is Component c && !(o is Transform))
            {
                if (c is MonoBehaviour mb && callbacks && Live(c.gameObject) && mb.awoken)
                {
                    if (mb.on && c.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                    Call(mb, "OnDestroy");
                }
                c.dead = true;
                c.gameObject.comps.Remove(c);
            }
            else if (!(o is Transform)) o.dead = true;
        }

        internal static Coroutine Run(MonoBehaviour mb, IEnumerator e, string name)
        {
            if (e == null || mb.Dead) return null;
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = mb, name = name };
            c.stack.Push(e);
            routines.Add(c);
            Step(c);
            return c;
        }

        static bool Ready(Coroutine c)
        {
            if (c.owner.Dead) { c.done = true; return false; }
            if (c.frame == Time.frameCount) return false;
            switch (c.wait)
            {
                case WaitForSeconds _: return time + 1e-6 >= c.until;
                case WWW w: return w.isDone;
                case Coroutine r: return r.done;
                default: return true;
            }
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                var top = c.stack.Peek();
                try { if (!top.MoveNext()) { c.stack.Pop(); c.done = c.stack.Count == 0; continue; } }
                catch (Exception e) { Report(e, c.owner.GetType().Name + "." + (c.name ?? "coroutine")); c.done = true; return; }
                if (top.Current is IEnumerator inner) { c.stack.Push(inner); continue; }
                c.wait = top.Current; c.frame = Time.frameCount;
                if (c.wait is WaitForSeconds w) c.until = time + w.s;
                return;
            }
        }

        static void Triggers()
        {
            // Only enabled BoxColliders are tested, as axis-aligned boxes that ignore rotation;
            // neither a Rigidbody nor isTrigger is needed, and only OnTriggerEnter is sent, never
            // Stay or Exit, whereas Unity needs a Rigidbody on one side and isTrigger on a
            // collider.
            var cs = objs.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<BoxCollider>()).Where(b => b.enabled).ToList();
            var boxes = cs.Select(b =>
            {
                var h = Vector3.Scale(b.size, b.transform.lossyScale) * 0.5f;
                var m = b.transform.position + Vector3.Scale(b.center, b.transform.lossyScale);
                return (min: m - new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z)), max: m + new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z)));
            }).ToList();
            var now = new HashSet<(int, int)>();
            var enter = new List<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    BoxCollider a = cs[i], b = cs[j];
                    if (a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform)) continue;
                    var (p, q) = (boxes[i], boxes[j]);
                    if (p.min.x > q.max.x || q.min.x > p.max.x || p.min.y > q.max.y || q.min.y > p.max.y || p.min.z > q.max.z || q.min.z > p.max.z) continue;
                    var key = (a.GetInstanceID(), b.GetInstanceID());
                    now.Add(key);
                    if (!touching.Contains(key)) enter.Add((a, b));
                }
            touching = now;
            foreach (var (a, b) in enter)
            {
                Send(a, b);
                Send(b, a);
            }
        }

        static void Send(Collider to, Collider other)
        {
            if (to.Dead || other.Dead || !to.gameObject.activeInHierarchy) return;
            foreach (var mb in to.gameObject.comps.OfType<MonoBehaviour>().ToList()) if (mb.awoken && !mb.Dead) Call(mb, "OnTriggerEnter", other);
        }

        internal static T Clone<T>(T original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot) where T : Object
        {
            if (!(original is GameObject) && !(original is Component)) return (T)original.MemberwiseCopy();
            var src = original is Component oc ? oc.gameObject : original as GameObject;
            var map = new Dictionary<Object, Object>();
            var made = new List<GameObject>();
            foreach (var t in src.transform.Tree())
            {
                var s = t.gameObject;
                var g = new GameObject(s.name) { tag = s.tag, activeSelfField = s.activeSelfField };
                g.comps.Clear();
                made.Add(g);
                map[s] = g;
                foreach (var c in s.comps)
                {
                    var k = (Component)c.MemberwiseCopy();
                    k.gameObject = g;
                    if (k is Transform tr) g.transform = tr;
                    g.comps.Add(k);
                    map[c] = k;
                }
            }
            foreach (var g in made)
            {
                var tr = g.transform;
                if (tr.p != null && map.TryGetValue(tr.p, out var np)) { tr.p = (Transform)np; tr.p.kids.Add(tr); }
                foreach (var k in g.comps) Remap(k, map);
            }
            var root = made[0];
            root.name = src.name + "(Clone)";
            root.transform.p = null;
            var wp = src.transform.position; var wr = src.transform.rotation;
            root.transform.localPosition = wp; root.transform.localRotation = wr;
            if (parent != null) root.transform.SetParent(parent, worldStays || pos != null);
            if (parent != null && !worldStays && pos == null) { root.transform.localPosition = src.transform.localPosition; root.transform.localRotation = src.transform.localRotation; }
            if (pos != null) { root.transform.position = pos.Value; root.transform.rotation = rot.Value; }
            if (Live(root)) foreach (var g in made) if (!g.dead && g.activeInHierarchy) Wake(g, true);
            return original is GameObject ? (T)(Object)root : (T)map[original];
        }

        static void Remap(Component k, Dictionary<Object, Object> map)
        {
            for (var t = k.GetType(); t != typeof(Component) && t != typeof(Transform) && t != typeof(Behaviour) && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    var v = f.GetValue(k);
                    if (v is Object o) { if (map.TryGetValue(o, out var n)) f.SetValue(k, n); }
                    else if (v is Array a && !f.IsInitOnly)
                    {
                        var b = (Array)a.Clone();
                        for (int i = 0; i < b.Length; i++) if (b.GetValue(i) is Object e && map.TryGetValue(e, out var n)) b.SetValue(n, i);
                        f.SetValue(k, b);
                    }
                    else if (v is IList l && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && !f.IsInitOnly)
                    {
                        var b = (IList)Activator.CreateInstance(f.FieldType, l);
                        for (int i = 0; i < b.Count; i++) if (b[i] is Object e && map.TryGetValue(e, out var n)) b[i] = n;
                        f.SetValue(k, b);
                    }
                }
        }
    }
}

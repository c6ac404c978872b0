// Stand-in for the Unity player loop: the registry of live objects, activation (Awake, OnEnable,
// OnDisable), the frame (Start, FixedUpdate, trigger overlaps, Update, Invoke, coroutines,
// LateUpdate, scene loads, Destroy), messages by reflection, Instantiate's cloning and scene
// loading through builders that the host registers. The host drives it with Step/Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<KeyValuePair<Object, float>> timedDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int building, serial;
        static string pendingScene;
        static AsyncOperation pendingAsync;

        /// <summary>Seconds of game time one frame lasts at timeScale 1.</summary>
        public static float FrameStep = 0.02f;
        public static int FrameCount { get; private set; }
        public static string CurrentScene { get; private set; } = "";
        public static int CurrentSceneIndex => sceneNames.IndexOf(CurrentScene);
        /// <summary>Exceptions thrown by game code during the frame, logged as Unity does and kept here.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Built-in components with their own per-frame work; they enrol when made.</summary>
        internal static readonly List<Component> Movers = new List<Component>();

        /// <summary>Goes up whenever an object is made, switched, or goes, so what was worked out from them is redone.</summary>
        internal static int Version;
        static GameObject[] liveObjects;
        /// <summary>Every object in the scene (not prefabs), in the order made; kept until one is made or goes.</summary>
        internal static GameObject[] Objects => liveObjects ??= objects.Where(g => !g.destroyed && !g.isAsset).ToArray();
        static GameObject[] activeObjects;
        static MonoBehaviour[] liveScripts;
        static int activeVersion = -1, liveVersion = -1;
        /// <summary>
        /// The objects active in the hierarchy, in the order made: found from the roots down, skipping
        /// inactive branches (the pools' thousands of parked objects), and kept until something changes.
        /// </summary>
        internal static GameObject[] ActiveObjects()
        {
            if (activeVersion == Version && activeObjects != null) return activeObjects;
            var list = new List<GameObject>();
            foreach (GameObject g in Objects)
                if (g.transform.parentT == null && g.activeSelfFlag) CollectActive(g, list);
            list.Sort((a, b) => a.serial.CompareTo(b.serial));
            activeVersion = Version;
            return activeObjects = list.ToArray();
        }

        static void CollectActive(GameObject g, List<GameObject> list)
        {
            list.Add(g);
            foreach (Transform c in g.transform.children)
                if (c.go.activeSelfFlag && !c.go.destroyed) CollectActive(c.go, list);
        }
        internal static int NextSerial() => ++serial;
        internal static void Register(GameObject g) { objects.Add(g); liveObjects = null; Version++; }

        /// <summary>Forgets every object, scene and timer: a new run of the player.</summary>
        public static void Reset()
        {
            // What the old run made is gone, so scripts' cached references read as null.
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            objects.Clear(); liveObjects = null; activeObjects = null; liveScripts = null; sceneNames.Clear(); builders.Clear(); toDestroy.Clear(); timedDestroy.Clear();
            Errors.Clear(); clipEvents.Clear(); Movers.Clear(); Physics.Reset(); building = 0; pendingScene = null; pendingAsync = null; CurrentScene = ""; FrameCount = 0;
            Time.Reset(); Input.Reset(); Camera.mainCam = null;
        }

        public static void RegisterScene(string name, Action builder) { sceneNames.Add(name); builders[name] = builder; }
        internal static string SceneName(int index) => sceneNames[index];

        /// <summary>
        /// Runs a builder with Awake and OnEnable held back, as a scene's objects are loaded with their
        /// fields set before any script wakes; then wakes what it made.
        /// </summary>
        public static void Build(Action builder)
        {
            building++;
            try { builder(); }
            finally { building--; }
            if (building == 0) foreach (GameObject g in Objects.Where(o => o.transform.parent == null)) Sync(g);
        }

        /// <summary>Marks a built hierarchy as a prefab: kept out of the scene, its scripts asleep.</summary>
        public static GameObject MakePrefab(GameObject g)
        {
            foreach (GameObject o in Subtree(g)) o.isAsset = true;
            liveObjects = null; Version++;
            return g;
        }

        internal static IEnumerable<GameObject> Subtree(GameObject g)
        {
            yield return g;
            foreach (Transform c in g.transform.children.ToArray())
                foreach (GameObject d in Subtree(c.gameObject)) yield return d;
        }

        /// <summary>Brings each behaviour's Awake/OnEnable/OnDisable in line with its object's state.</summary>
        internal static void Sync(GameObject g, bool recurse = true)
        {
            if (building > 0 || g.isAsset) return;
            bool live = g.activeInHierarchy;
            foreach (Component c in g.components.ToArray())
            {
                if (!(c is Behaviour b) || c.destroyed) continue;
                if (live && !b.awoken && g.activeInHierarchy)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                bool on = g.activeInHierarchy && b.enabled && !b.destroyed;
                if (on && !b.onEnabledCalled) { b.onEnabledCalled = true; Call(b, "OnEnable"); }
                else if (!on && b.onEnabledCalled) { b.onEnabledCalled = false; Call(b, "OnDisable"); }
                if (!g.activeInHierarchy && b is MonoBehaviour m) StopAll(m);
            }
            if (recurse) foreach (Transform t in g.transform.children.ToArray()) Sync(t.gameObject);
        }

        // ---- messages ---------------------------------------------------------------------------

        internal static MethodInfo FindMethod(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
            for (Type k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(t, name)] = m;
        }

        /// <summary>Calls a message method on one component; an IEnumerator result runs as a coroutine.</summary>
        internal static bool Call(Component c, string name, object arg = null, bool withArg = false)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null) return false;
            var ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { withArg || arg != null ? arg : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try
            {
                object r = m.Invoke(c, args);
                if (r is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { LogError(ex.InnerException); }
            return true;
        }

        internal static bool Send(GameObject g, string name, object arg)
        {
            bool any = false;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) any |= Call(c, name, arg, true);
            return any;
        }

        static void LogError(Exception ex)
        {
            Errors.Add(ex);
            Debug.LogError(ex.ToString());
        }

        // ---- coroutines ---------------------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            if (routine == null) { c.done = true; return c; }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                c.done = true;
                return c;
            }
            c.stack.Push(routine);
            owner.coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in owner.coroutines.Where(which).ToArray()) { c.done = true; owner.coroutines.Remove(c); }
        }
        static void StopAll(MonoBehaviour m) => Stop(m, c => true);

        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { LogError(ex); Finish(c); return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object y = top.Current;
                c.wait = y; c.resumeFrame = FrameCount + 1;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is Coroutine other && !other.done) other.waiters.Add(c);
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                return;
            }
        }

        /// <summary>A coroutine waiting on this one goes on in the same frame, as Unity's does.</summary>
        static void Finish(Coroutine c)
        {
            c.done = true;
            c.owner.coroutines.Remove(c);
            foreach (Coroutine w in c.waiters.ToArray())
                if (!w.done && w.wait == c) Advance(w);
        }

        static bool Ready(Coroutine c)
        {
            switch (c.wait)
            {
                case WaitForSeconds _: return Time.time >= c.resumeAt - 1e-5f;
                case Coroutine other: return other.done;
                case AsyncOperation op: return op.isDone;
                default: return FrameCount >= c.resumeFrame;
            }
        }

        public sealed class Invocation { public string method; public float at; }

        static readonly List<(Animator anim, Animator.ClipEvent ev, float at)> clipEvents = new List<(Animator, Animator.ClipEvent, float)>();
        internal static void Schedule(Animator a, Animator.ClipEvent e, float at) => clipEvents.Add((a, e, at));

        // ---- frame ----------------------------------------------------------------------------------

        /// <summary>The awake scripts on active objects, kept until something changes.</summary>
        static IEnumerable<MonoBehaviour> Live()
        {
            if (liveVersion == Version && liveScripts != null) return liveScripts;
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in ActiveObjects())
                foreach (Component c in g.components)
                    if (c is MonoBehaviour m && !m.destroyed && m.awoken) list.Add(m);
            liveVersion = Version;
            return liveScripts = list.ToArray();
        }

        static void Each(string message, IEnumerable<MonoBehaviour> list)
        {
            foreach (MonoBehaviour m in list)
                if (!m.destroyed && m.enabled && m.gameObject.activeInHierarchy) Call(m, message);
        }

        /// <summary>Runs one frame of FrameStep seconds (scaled by Time.timeScale).</summary>
        public static void Step()
        {
            FrameCount++;
            // Each frame here moves time on by the fixed FrameStep, whereas Unity's frame time
            // varies with how long each frame took.
            Time.Advance(FrameStep);
            var live = Live();
            foreach (MonoBehaviour m in live)
                if (!m.started && m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) { m.started = true; Call(m, "Start"); }
            // FixedUpdate and the physics step run exactly once a frame here, and not at all while
            // timeScale is 0; Unity runs them on their own fixed timestep, so one frame may see
            // none, one or several.
            if (Time.timeScale > 0f) { Each("FixedUpdate", live); Physics.Simulate(); }
            live = Live();
            Each("Update", live);
            Movers.RemoveAll(c => c.destroyed);
            foreach (Component c in Movers.ToArray())
                if (c.go != null && !c.go.isAsset && c.go.activeInHierarchy) c.EngineUpdate();
            foreach (MonoBehaviour m in live)
                foreach (Invocation i in m.invokes.ToArray())
                {
                    if (m.destroyed || !m.gameObject.activeInHierarchy || Time.time < i.at - 1e-5f) continue;
                    m.invokes.Remove(i);
                    Call(m, i.method);
                }
            foreach (var c in clipEvents.ToArray())
            {
                if (Time.time < c.at - 1e-5f) continue;
                clipEvents.Remove(c);
                if (c.anim.destroyed || !c.anim.gameObject.activeInHierarchy || !c.anim.Holds(c.ev)) continue;
                if (c.ev.collider != null) c.ev.collider.enabled = c.ev.enable; else Send(c.anim.gameObject, c.ev.message, null);
            }
            foreach (MonoBehaviour m in live)
                foreach (Coroutine c in m.coroutines.ToArray())
                    if (!c.done && Ready(c)) Advance(c);
            Each("LateUpdate", Live());
            // OnGUI is called once a frame here; Unity calls it once or more per frame, once for
            // each GUI event such as layout and repaint.
            Each("OnGUI", Live());
            UpdateAsync();
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadNow(s); }
            foreach (var kv in timedDestroy.ToArray())
                if (Time.time >= kv.Value) { timedDestroy.Remove(kv); DestroyAtEndOfFrame(kv.Key); }
            foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
            toDestroy.Clear();
        }

        /// <summary>Runs frames until that much unscaled time has passed.</summary>
        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / FrameStep));
            for (int i = 0; i < n; i++) Step();
        }

        /// <summary>Sends OnApplicationQuit to every live script, as the player does on exit.</summary>
        public static void Quit() => Each("OnApplicationQuit", Live());

        // ---- destroy ----------------------------------------------------------------------------------

        internal static void DestroyAtEndOfFrame(Object o) { if (!toDestroy.Contains(o)) toDestroy.Add(o); }
        internal static void DestroyLater(Object o, float at) => timedDestroy.Add(new KeyValuePair<Object, float>(o, at));

        internal static void DestroyNow(Object o)
        {
            if ((object)o == null || o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (GameObject d in Subtree(g).Reverse().ToArray())
                {
                    bool wasLive = d.activeInHierarchy;
                    foreach (Component c in d.components.ToArray())
                    {
                        if (c is Behaviour b && b.onEnabledCalled) { b.onEnabledCalled = false; Call(b, "OnDisable"); }
                        if (c is MonoBehaviour m) { StopAll(m); if (m.awoken) Call(m, "OnDestroy"); }
                        c.destroyed = true;
                    }
                }
                g.transform.parentT?.children.Remove(g.transform);
                foreach (GameObject d in Subtree(g).ToArray()) { d.destroyed = true; objects.Remove(d); }
                liveObjects = null; Version++;
            }
            else if (o is Component c)
            {
                if (c is Behaviour b && b.onEnabledCalled) { b.onEnabledCalled = false; Call(b, "OnDisable"); }
                if (c is MonoBehaviour m) { StopAll(m); if (m.awoken) Call(m, "OnDestroy"); }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                Version++;
            }
            else o.destroyed = true;
        }

        // ---- scenes -------------------------------------------------------------------------------------

        internal static void RequestLoad(string name) { pendingScene = name; }

        internal static AsyncOperation RequestLoadAsync(string name)
        {
            pendingAsync = new AsyncOperation { sceneName = name };
            return pendingAsync;
        }

        static void UpdateAsync()
        {
            AsyncOperation op = pendingAsync;
            if (op == null) return;
            // Progress rises a fixed 0.3 a frame, capped at 0.9, so with allowSceneActivation left
            // true the scene loads on the third pass after the request (0.3, 0.6, 0.9); in Unity
            // the rise follows the real load. As in Unity, progress holds at 0.9 while
            // allowSceneActivation is false.
            op.progress = Math.Min(0.9f, op.progress + 0.3f);
            if (op.progress >= 0.9f && op.allowSceneActivation)
            {
                pendingAsync = null;
                LoadNow(op.sceneName);
                op.progress = 1f;
                op.isDone = true;
            }
        }

        /// <summary>Unloads every object not kept by DontDestroyOnLoad, then builds the named scene.</summary>
        public static void LoadNow(string name)
        {
            if (!builders.ContainsKey(name)) { Debug.LogError($"Scene '{name}' couldn't be loaded: no builder is registered"); return; }
            foreach (GameObject g in Objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToArray()) DestroyNow(g);
            CurrentScene = name;
            Build(builders[name]);
            foreach (MonoBehaviour m in Live()) Call(m, "OnLevelWasLoaded", CurrentSceneIndex, true);
        }

        // ---- Instantiate ----------------------------------------------------------------------------------

        internal static Object Clone(Object original, Transform parent)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            building++;
            GameObject copy;
            try
            {
                copy = CloneTree(src, map);
                foreach (var kv in map.ToArray())
                    if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)kv.Value, map);
                if (parent != null) copy.transform.SetParent(parent, false);
                else { copy.transform.localPosition = src.transform.position; copy.transform.localRotation = src.transform.rotation; }
                copy.name = src.name + "(Clone)";
            }
            finally { building--; }
            if (building == 0) Sync(copy);
            return original is GameObject ? copy : map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            g.activeSelfFlag = src.activeSelfFlag;
            map[src] = g;
            Transform st = src.transform, dt = g.transform;
            dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
            map[st] = dt;
            foreach (Component c in src.components.Skip(1))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g; g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in st.children)
                CloneTree(child.gameObject, map).transform.SetParent(dt, false);
            return g;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static FieldInfo[] SerializedFields(Type t)
        {
            if (fieldCache.TryGetValue(t, out FieldInfo[] fs)) return fs;
            var list = new List<FieldInfo>();
            for (Type k = t; k != null && k != typeof(Object); k = k.BaseType)
                foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && Serializable(f.FieldType))
                        list.Add(f);
            return fieldCache[t] = list.ToArray();
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) ||
                   (t.IsValueType && t.Namespace == "UnityEngine") || t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
                f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map));
        }

        static object CopyValue(object v, Type t, Dictionary<Object, Object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (v is Array a)
            {
                Array n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), t.GetElementType(), map), i);
                return n;
            }
            if (v is IList l && t.IsGenericType)
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (object e in l) n.Add(CopyValue(e, t.GetGenericArguments()[0], map));
                return n;
            }
            if (t.IsClass && t != typeof(string))
            {
                object n = Activator.CreateInstance(v.GetType(), true);
                CopyFields(v, n, map);
                return n;
            }
            return v;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly List<Coroutine> waiters = new List<Coroutine>();
        internal bool done;
        internal object wait;
        internal float resumeAt;
        internal int resumeFrame;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }


    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}

// Stand-in for the Unity modules the game touches: Time, Debug, Input, Application, Camera,
// rendering and audio data holders, ParticleSystem, Animation, Animator (with clip events and
// curves), NavMeshAgent, colliders, Rigidbody and Physics (trigger overlaps, raycasts), GUILayout
// and the script attributes. Art is blank: clips, meshes and textures only hold what is read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        internal static void Advance(float step)
        {
            deltaTime = step * timeScale;
            time += deltaTime;
            realtimeSinceStartup += step;
        }
        internal static void Reset() { timeScale = 1f; deltaTime = 0; time = 0; realtimeSinceStartup = 0; }
    }

    public static class Debug
    {
        /// <summary>Where the log goes; the host prints it, tests may read it.</summary>
        public static readonly List<string> Lines = new List<string>();
        /// <summary>
        /// Keeps only the latest 2000 lines and drops the oldest first; Unity writes to its console
        /// and log file instead.
        /// </summary>
        static void Write(string s) { Lines.Add(s); if (Lines.Count > 2000) Lines.RemoveAt(0); }
        public static void Log(object message) => Write(message?.ToString());
        public static void LogError(object message) => Write("Error: " + message);
    }

    public enum KeyCode { R = 114 }
    public enum TouchPhase { Began }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Input that the host (or a test) sets before a frame runs; key presses last one frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static int downFrame = -1;
        static Touch[] touchList = new Touch[0];
        static int touchFrame = -1;
        public static void PressKey(KeyCode k) { if (downFrame != Engine.FrameCount + 1) down.Clear(); down.Add(k); downFrame = Engine.FrameCount + 1; }
        public static void Tap(Vector2 screen) { touchList = new[] { new Touch { position = screen, phase = TouchPhase.Began } }; touchFrame = Engine.FrameCount + 1; }
        public static bool GetKeyDown(KeyCode k) => downFrame == Engine.FrameCount && down.Contains(k);
        public static Touch[] touches => touchFrame == Engine.FrameCount ? touchList : new Touch[0];
        internal static void Reset() { down.Clear(); downFrame = -1; touchFrame = -1; }
    }

    public static class Application
    {
        /// <summary>From UNITY_PERSISTENT_DATA_PATH when set, else a folder under the user's local data.</summary>
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p))
                    p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "GameSaves");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        public static string loadedLevelName => Engine.CurrentScene;
        public static int loadedLevel => Engine.CurrentSceneIndex;
        public static void LoadLevel(int index) => Engine.RequestLoad(Engine.SceneName(index));
        public static AsyncOperation LoadLevelAsync(string name) => Engine.RequestLoadAsync(name);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable fields; in Unity these are read-only properties that report the real
        /// window size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public class Camera : Behaviour
    {
        internal static Camera mainCam;
        public float fieldOfView = 60f, orthographicSize = 5f;
        public bool orthographic;
        public TransparencySortMode transparencySortMode;
        public static Camera main
        {
            get
            {
                if (mainCam && mainCam.gameObject.activeInHierarchy) return mainCam;
                return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
            }
        }
        float Aspect => (float)Screen.width / Screen.height;
        float HalfHeight(float dist) => orthographic ? orthographicSize : dist * Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 l = transform.InverseTransformPoint(p);
            float h = HalfHeight(l.z);
            if (Math.Abs(h) < 1e-6f) return new Vector3(0.5f, 0.5f, l.z);
            return new Vector3(0.5f + l.x / (2 * h * Aspect), 0.5f + l.y / (2 * h), l.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float h = HalfHeight(v.z);
            return transform.TransformPoint(new Vector3((v.x - 0.5f) * 2 * h * Aspect, (v.y - 0.5f) * 2 * h, v.z));
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
        public Ray ScreenPointToRay(Vector3 s)
        {
            Vector3 far = ScreenToWorldPoint(new Vector3(s.x, s.y, 1f));
            return orthographic ? new Ray(far - transform.forward, transform.forward) : new Ray(transform.position, far - transform.position);
        }
    }

    public enum TransparencySortMode { Orthographic }

    // ---- rendering data (art is blank) ------------------------------------------------------------

    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new shader with that name, even a name no shader has; Unity's
        /// Shader.Find returns null when none exists.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Texture : Object { }
    public class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are ignored and no pixels are kept; a Unity Texture2D has that size.
        /// </summary>
        public Texture2D(int w, int h) { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public Material(Shader s) { shader = s; }
        public Material(Material m) { shader = m.shader; color = m.color; mainTexture = m.mainTexture; foreach (var kv in m.props) props[kv.Key] = kv.Value; }
        public Color color = Color.white;
        public Texture mainTexture;
        public void SetFloat(string n, float v) => props[n] = v;
        public float GetFloat(string n) => props.TryGetValue(n, out object v) ? (float)v : 0f;
        public void SetTexture(string n, Texture t) { props[n] = t; if (n == "_MainTex") mainTexture = t; }
        public void SetTextureOffset(string n, Vector2 offset) => props[n + "_Offset"] = offset;
    }

    public class Mesh : Object { }

    public class MeshFilter : Component { public Mesh sharedMesh; }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        bool instanced;
        /// <summary>As in Unity, the first read gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (!instanced) { sharedMaterial = sharedMaterial == null ? new Material((Shader)null) : new Material(sharedMaterial); instanced = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; instanced = true; }
        }
        public Material[] materials
        {
            // Holds one material only: the getter wraps material in a one-element array and the
            // setter keeps the first entry, while Unity's materials covers every submesh slot.
            get => new[] { material };
            set { if (value.Length > 0) material = value[0]; }
        }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        bool playing;
        public float startSize = 1f;
        /// <summary>Collision module with "send collision messages": while playing, the particles touch whatever overlaps this object's collider.</summary>
        public bool sendCollisionMessages;
        public bool isPlaying => playing;
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    // ---- audio ---------------------------------------------------------------------------------

    public class AudioClip : Object
    {
        public float length;
        /// <summary>A blank clip of that many seconds: clips are art.</summary>
        public static AudioClip Blank(string name, float seconds) => new AudioClip { name = name, length = seconds };
    }

    public class AudioSource : Behaviour
    {
        float startedAt = -1f;
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        /// <summary>
        /// Measured in scaled Time.time, so a clip that does not loop never ends while timeScale is
        /// 0; Unity audio plays on regardless of timeScale.
        /// </summary>
        public bool isPlaying => startedAt >= 0f && clip != null && (loop || Time.time - startedAt < clip.length);
        public void Play() { startedAt = Time.time; }
    }

    // ---- animation -----------------------------------------------------------------------------

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public AnimationClip clip;
        /// <summary>
        /// Always reports success, even with no clip; Unity's Animation.Play returns false when
        /// there is nothing to play.
        /// </summary>
        public bool Play() { isPlaying = true; return true; }
        public void Stop() { isPlaying = false; }
    }

    /// <summary>
    /// Keeps its parameters. Clips are art, so the prefab tells which parameter value starts which
    /// clip event: when that parameter is set to that value, the event's message reaches the object
    /// after the clip's delay, as long as the value still holds.
    /// </summary>
    public class Animator : Behaviour
    {
        [Serializable]
        public class ClipEvent { public string parameter; public float value; public float delay; public string message; public Collider collider; public bool enable; }

        public List<ClipEvent> clipEvents = new List<ClipEvent>();
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        /// <summary>For the host's prefabs: setting that parameter to that value plays a clip whose event sends the message.</summary>
        public void AddClipEvent(string parameter, float value, float delay, string message) =>
            clipEvents.Add(new ClipEvent { parameter = parameter, value = value, delay = delay, message = message });

        /// <summary>For the host's prefabs: that clip's curve on a collider's enabled switches it on or off after the delay.</summary>
        public void AddClipCurve(string parameter, float value, float delay, Collider collider, bool enable) =>
            clipEvents.Add(new ClipEvent { parameter = parameter, value = value, delay = delay, collider = collider, enable = enable });

        void Set(string n, float v)
        {
            values.TryGetValue(n, out float old);
            values[n] = v;
            if (old == v) return;
            foreach (ClipEvent e in clipEvents.Where(e => e.parameter == n && e.value == v))
                Engine.Schedule(this, e, Time.time + e.delay);
        }
        internal bool Holds(ClipEvent e) => values.TryGetValue(e.parameter, out float v) && v == e.value;

        public void SetBool(string n, bool v) => Set(n, v ? 1f : 0f);
        public bool GetBool(string n) => values.TryGetValue(n, out float v) && v != 0f;
        public void SetFloat(string n, float v) => Set(n, v);
        public float GetFloat(string n) => values.TryGetValue(n, out float v) ? v : 0f;
    }
    public class AnimationClip : Object { public float length; }

    // ---- navigation ------------------------------------------------------------------------------

    /// <summary>Walks its transform straight toward its destination each frame.</summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3 dest;
        bool hasPath;
        public float speed = 3.5f, stoppingDistance;
        public bool isStopped;
        public Vector3 destination { get => dest; set => SetDestination(value); }
        public bool SetDestination(Vector3 d) { dest = d; hasPath = true; return true; }
        /// <summary>
        /// Straight distance on the ground plane, with height ignored; Unity measures along the
        /// computed path, corners included.
        /// </summary>
        public float remainingDistance => hasPath ? Vector3.Distance(Flat(transform.position), Flat(dest)) : 0f;
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }
        static Vector3 Flat(Vector3 v) => new Vector3(v.x, 0, v.z);
        public NavMeshAgent() { Engine.Movers.Add(this); }
        /// <summary>An agent that comes back on is placed anew: no path, not stopped.</summary>
        void OnEnable() { isStopped = false; hasPath = false; }
        internal override void EngineUpdate()
        {
            if (!enabled || !hasPath || isStopped) return;
            Vector3 pos = transform.position, to = new Vector3(dest.x, pos.y, dest.z);
            if (Vector3.Distance(pos, to) <= stoppingDistance) return;
            Vector3 next = Vector3.MoveTowards(pos, to, speed * Time.deltaTime);
            // Turns at once to face the destination, whereas a Unity agent turns gradually at its
            // angularSpeed.
            if ((to - pos).sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(to - pos);
            transform.position = next;
        }
    }

    // ---- physics ---------------------------------------------------------------------------------

    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled { get => m_Enabled; set { m_Enabled = value; Engine.Version++; } }
        public bool isTrigger;
        internal virtual Bounds LocalBounds => new Bounds(Vector3.zero, Vector3.one);
        public Bounds bounds
        {
            get
            {
                // The world box enclosing the turned and scaled box: each half axis, turned, adds its reach on every world axis.
                Bounds l = LocalBounds;
                Vector3 c = transform.TransformPoint(l.center), size = Vector3.zero;
                for (int i = 0; i < 3; i++)
                {
                    Vector3 half = Vector3.zero;
                    half[i] = l.extents[i];
                    Vector3 w = transform.TransformPoint(l.center + half) - c;
                    size += new Vector3(Math.Abs(w.x), Math.Abs(w.y), Math.Abs(w.z)) * 2;
                }
                return new Bounds(c, size);
            }
        }
        public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            // Tests the world box from bounds, not the collider's shape, so a turned box is hit in
            // its empty corners; a ray starting inside hits at distance 0, while Unity's raycasts
            // miss colliders they start in.
            if (!bounds.IntersectRay(ray, out float d) || d > maxDistance) return false;
            hit = new RaycastHit { collider = this, distance = d };
            return true;
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal override Bounds LocalBounds => new Bounds(center, size);
    }
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true, isKinematic;
        public void MoveRotation(Quaternion q) => transform.rotation = q;
        public Rigidbody() { Engine.Movers.Add(this); }
        internal override void EngineUpdate()
        {
            if (isKinematic) return;
            // Only velocity moves the body: useGravity is never read and nothing blocks it, while
            // a Unity Rigidbody falls and is stopped by colliders.
            transform.position += velocity * Time.deltaTime;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform => collider?.transform;
    }

    public class Collision
    {
        public Collider collider;
    }

    [Serializable]
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    public static class Physics
    {
        /// <summary>Pairs compared by reference: hashing them is most of a crowded frame's physics.</summary>
        sealed class SamePair : IEqualityComparer<(Collider, Collider)>
        {
            public bool Equals((Collider, Collider) x, (Collider, Collider) y) => ReferenceEquals(x.Item1, y.Item1) && ReferenceEquals(x.Item2, y.Item2);
            public int GetHashCode((Collider, Collider) p) =>
                System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(p.Item1) * 397 ^ System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(p.Item2);
        }
        static readonly SamePair same = new SamePair();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>(same);
        internal static void Reset() { touching.Clear(); active = null; }

        static Collider[] active;
        static int activeVersion = -1;
        /// <summary>The enabled colliders on active objects, worked out again only after something was switched.</summary>
        static Collider[] Active()
        {
            if (activeVersion != Engine.Version || active == null)
            {
                active = Engine.ActiveObjects().SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToArray();
                activeVersion = Engine.Version;
            }
            return active;
        }

        /// <summary>
        /// Sends OnTriggerEnter/OnTriggerExit for trigger overlaps that began or ended. As in Unity, a
        /// pair counts only when one of the two has a Rigidbody (on its object or a parent).
        /// </summary>
        internal static void Simulate()
        {
            Collider[] all = Active();
            Bounds[] bounds = all.Select(c => c.bounds).ToArray();
            bool[] body = all.Select(c => c.GetComponentInParent<Rigidbody>() != null).ToArray();
            var now = new HashSet<(Collider, Collider)>(touching.Count + 16, same);
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
            {
                if (!body[i]) continue;
                Collider ci = all[i];
                for (int j = 0; j < all.Length; j++)
                {
                    if (j == i || body[j] && j < i) continue;
                    Collider cj = all[j];
                    if (!ci.isTrigger && !cj.isTrigger) continue;
                    if (ReferenceEquals(ci.go, cj.go)) continue;
                    // Overlap is judged by world boxes alone, with no layer collision matrix;
                    // Unity tests the colliders' real shapes.
                    if (!bounds[i].Intersects(bounds[j])) continue;
                    var key = ci.go.serial < cj.go.serial ? (ci, cj) : (cj, ci);
                    if (now.Add(key) && !touching.Contains(key)) entered.Add(key);
                }
            }
            var exited = touching.Where(p => !now.Contains(p)).ToArray();
            foreach (var p in entered) Pair(p, "OnTriggerEnter");
            foreach (var p in exited) Pair(p, "OnTriggerExit");
            touching = now;
            Particles(all, bounds);
        }

        /// <summary>
        /// Particles that send collision messages: each step, every object overlapping the playing
        /// system's collider gets OnParticleCollision(the system's object), and the system's object
        /// gets OnParticleCollision(that object), as Unity sends them.
        /// </summary>
        static void Particles(Collider[] all, Bounds[] bounds)
        {
            for (int i = 0; i < all.Length; i++)
            {
                ParticleSystem ps = all[i].GetComponent<ParticleSystem>();
                if (ps == null || !ps.sendCollisionMessages || !ps.isPlaying) continue;
                for (int j = 0; j < all.Length; j++)
                {
                    if (all[j].gameObject == all[i].gameObject || all[j].isTrigger || !bounds[i].Intersects(bounds[j])) continue;
                    Engine.Send(all[j].gameObject, "OnParticleCollision", all[i].gameObject);
                    Engine.Send(all[i].gameObject, "OnParticleCollision", all[j].gameObject);
                }
            }
        }

        static void Pair((Collider a, Collider b) p, string message)
        {
            if (message == "OnTriggerExit" && (p.a.destroyed || p.b.destroyed)) return;
            if (p.a.gameObject.activeInHierarchy || message == "OnTriggerExit") Engine.Send(p.a.gameObject, message, p.b);
            if (p.b.gameObject.activeInHierarchy || message == "OnTriggerExit") Engine.Send(p.b.gameObject, message, p.a);
        }

        /// <summary>
        /// A mask of -1 takes every layer, Ignore Raycast too; Unity's default mask leaves that
        /// layer out.
        /// </summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity) => RaycastAll(ray, maxDistance, -1);
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Active())
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out RaycastHit h, maxDistance)) hits.Add(h);
            // Sorted nearest first; Unity's RaycastAll gives hits in no defined order.
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, float.PositiveInfinity);
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            RaycastHit[] all = RaycastAll(ray, maxDistance);
            hit = all.FirstOrDefault();
            return all.Length > 0;
        }
    }

    // ---- immediate GUI and attributes --------------------------------------------------------------

    public static class GUILayout
    {
        /// <summary>Buttons the host has pressed for the next OnGUI pass, by caption.</summary>
        public static readonly HashSet<string> Pressed = new HashSet<string>();
        public static bool Button(string text) => Pressed.Remove(text);
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type t) { m_Type0 = t; }
    }
}

namespace UnityEngine.UI
{
    /// <summary>The scripts name this namespace but call nothing in it.</summary>
    public class Text : Behaviour { }
}

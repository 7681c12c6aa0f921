// Stand-in for the Unity engine (namespace UnityEngine): only the members the game's scripts call.
// Plain: no rendering, no real physics, no sound. The host drives it through UnityEngine.Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 operator *(float f, Vector3 a) => a * f;
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
    }

    /// <summary>Kept as Euler angles in degrees.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
        /// <summary>
        /// Blends each Euler angle the short way round on its own; Unity's Quaternion.Lerp blends
        /// the four quaternion components and normalizes, so results can differ when several axes
        /// turn at once.
        /// </summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            Vector3 p = a.eulerAngles, q = b.eulerAngles;
            return Euler(Mathf.LerpAngle(p.x, q.x, t), Mathf.LerpAngle(p.y, q.y, t), Mathf.LerpAngle(p.z, q.z, t));
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color Lerp(Color x, Color y, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
        }
        /// <summary>
        /// Compares exactly here; Unity's Color equality is approximate, treating colors within a
        /// tiny distance of each other as equal.
        /// </summary>
        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        public static bool operator !=(Color x, Color y) => !(x == y);
        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a);
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public static float Abs(float f) => Math.Abs(f);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
        public static float Clamp01(float v) => Clamp(v, 0, 1);
        public static float MoveTowards(float from, float to, float delta) =>
            Math.Abs(to - from) <= delta ? to : from + Math.Sign(to - from) * delta;
        public static float LerpAngle(float a, float b, float t)
        {
            float d = (b - a) % 360;
            if (d > 180) d -= 360;
            if (d < -180) d += 360;
            return a + d * Clamp01(t);
        }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, so each start draws the same sequence; Unity seeds its generator
        /// differently on each start.
        /// </summary>
        internal static System.Random rng = new System.Random(0);
        /// <summary>Both ends included.</summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
        /// <summary>The top is left out.</summary>
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
    }

    public static class Time
    {
        internal static double now;
        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
        public static float timeScale = 1;
    }

    public static class Input
    {
        internal static bool held, wasHeld;
        public static Vector3 mousePosition { get; internal set; }
        public static Vector3 acceleration { get; internal set; }
        /// <summary>
        /// Only button 0 can be down in this stub; Unity also reports the right and middle buttons
        /// (1 and 2).
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && wasHeld && !held;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
        /// <summary>
        /// A fixed 720 by 1280 here; Unity returns the size of the actual screen or window.
        /// </summary>
        public static int width => 720;
        public static int height => 1280;
    }

    public static class Application
    {
        /// <summary>The folder for saves: $CARGAME_DATA, else a folder in the user's local data.</summary>
        public static string persistentDataPath =>
            Environment.GetEnvironmentVariable("CARGAME_DATA") is string s && s != ""
                ? s
                : System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "cargame");
        public static void Quit() { Engine.QuitRequested = true; Debug.Log("Application.Quit"); }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message + "");
        public static void LogError(object message) => Engine.Log("Error: " + message);
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static Object Load(string path) => assets.TryGetValue(path, out var o) ? o : null;
        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    /// <summary>
    /// The bounds are discarded in this stub; Unity's RangeAttribute keeps them in its min and max
    /// fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
    }

    /// <summary>
    /// Base of every engine object: `if (obj)` and `obj == null` are false / true once it is destroyed.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        string objectName = "";
        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool alive1 = a, alive2 = b;
            return alive1 && alive2 ? ReferenceEquals(a, b) : alive1 == alive2;
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject go) return Engine.Clone(go) as T;
            var c = (Component)(Object)original;
            var clone = Engine.Clone(c.gameObject);
            return clone.GetComponents<Component>()[Array.IndexOf(c.gameObject.GetComponents<Component>(), c)] as T;
        }
        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static void DestroyObject(Object obj) => Engine.Destroy(obj);
        /// <summary>
        /// Marks the root of the given object's hierarchy; Unity accepts only root objects or their
        /// components, and for a child it warns and does nothing.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            var go = obj as GameObject ?? ((Component)obj).gameObject;
            go.transform.root.gameObject.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool prefab = Engine.BuildingPrefab;
        internal bool keep;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object", params Type[] componentTypes)
        {
            this.name = name;
            bool rect = Array.IndexOf(componentTypes, typeof(RectTransform)) >= 0;
            transform = (Transform)Engine.Create(this, rect ? typeof(RectTransform) : typeof(Transform));
            Engine.Register(this);
            foreach (var t in componentTypes)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only activation is passed on to the engine; Unity also calls OnDisable on the object's
        /// scripts when it is deactivated, which does not happen here.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Engine.Activated(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = Engine.Create(this, type);
            if (activeInHierarchy) Engine.Awake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components) if (c is T t) list.Add(t);
            return list.ToArray();
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);
        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Engine.Send(this, methodName) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);
        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            gameObject.SendMessage(methodName, options);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub, so changing it runs no callback, where Unity's enabled
        /// property calls OnEnable or OnDisable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
        public void CancelInvoke() => Engine.CancelInvoke(this, null);
        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
    }

    /// <summary>
    /// World position = parent's world position + localPosition (the parent's rotation and scale are not
    /// applied); angles are Euler angles, a child's world angles adding to its parent's.
    /// </summary>
    public class Transform : Component
    {
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] Vector3 m_LocalEuler;
        public Vector3 localScale = Vector3.one;
        Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get => m_Parent; set => SetParent(value, true); }
        public Transform root => m_Parent == null ? this : m_Parent.root;

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 pos = position, angles = WorldEuler;
            bool wasActive = gameObject.activeInHierarchy;
            m_Parent?.children.Remove(this);
            m_Parent = p;
            p?.children.Add(this);
            if (worldPositionStays) { position = pos; WorldEuler = angles; }
            if (!wasActive && gameObject.activeInHierarchy) Engine.Activated(gameObject);
        }

        public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
        public Vector3 position
        {
            get => m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition;
            set => m_LocalPosition = m_Parent == null ? value : value - m_Parent.position;
        }
        Vector3 WorldEuler
        {
            get => m_Parent == null ? m_LocalEuler : m_Parent.WorldEuler + m_LocalEuler;
            set => m_LocalEuler = m_Parent == null ? value : value - m_Parent.WorldEuler;
        }
        public Quaternion rotation { get => Quaternion.Euler(WorldEuler.x, WorldEuler.y, WorldEuler.z); set => WorldEuler = value.eulerAngles; }
        /// <summary>Read back in 0..360.</summary>
        public Vector3 eulerAngles { get => Wrap(WorldEuler); set => WorldEuler = value; }
        public Vector3 localEulerAngles { get => Wrap(m_LocalEuler); set => m_LocalEuler = value; }
        /// <summary>
        /// Adds the angles to the local Euler angles; Unity applies the turn as a quaternion in the
        /// object's own space, which differs once more than one axis turns.
        /// </summary>
        public void Rotate(Vector3 eulers) => m_LocalEuler += eulers;

        static float Wrap(float a) => ((a % 360) + 360) % 360;
        static Vector3 Wrap(Vector3 v) => new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z));

        public new T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(list, includeInactive);
            return list.ToArray();
        }
        void Collect<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !gameObject.activeInHierarchy) return;
            foreach (var c in gameObject.components) if (c is T t) list.Add(t);
            foreach (var child in children.ToArray()) child.Collect(list, includeInactive);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
    }

    /// <summary>An axis-aligned box (center, size) at its object's world position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Camera : Behaviour { }

    public class Sprite : Object { }

    /// <summary>
    /// The length here is a settable field defaulting to 1 second; Unity's AudioClip.length is
    /// read-only and comes from the loaded audio.
    /// </summary>
    public class AudioClip : Object
    {
        /// <summary>Seconds; a clip that does not loop stops playing after it.</summary>
        public float length = 1;
    }

    /// <summary>Nothing is heard: it only keeps what is playing, for the host to show.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute;
        public bool loop;
        /// <summary>Starts the clip when the source wakes (the object made active).</summary>
        public bool playOnAwake = true;
        bool playing;
        double startedAt;

        public bool isPlaying => playing && enabled && gameObject.activeInHierarchy && clip && (loop || Engine.realTime - startedAt < clip.length);
        public void Play()
        {
            if (!enabled || !gameObject.activeInHierarchy || !clip) return;
            playing = true;
            startedAt = Engine.realTime;
        }
        public void Stop() => playing = false;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material(string name) { this.name = name; }
        public void SetColor(string property, Color color) => colors[property] = color;
        public Color GetColor(string property) => colors.TryGetValue(property, out var c) ? c : Color.white;
    }
}

// Stand-in for the Unity engine: the host's side. The host registers scenes and Resources, loads a
// scene and runs frames with Tick; this class keeps the objects, the lifecycle, Invoke, coroutines,
// collisions and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Collider> colliders = new List<Collider>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int suspended;
        static int pendingScene = -1;
        internal static double realTime;

        /// <summary>Objects made while this is set are prefabs: outside every scene, no lifecycle.</summary>
        public static bool BuildingPrefab;
        public static bool QuitRequested;
        public static int ActiveScene { get; private set; } = -1;
        public static string ActiveSceneName => ActiveScene < 0 ? "" : scenes[ActiveScene].name;
        public static readonly List<string> Logs = new List<string>();
        public static Action<string> OnLog;
        /// <summary>The live objects of the scene (and those kept across loads), in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects => objects.FindAll(o => o);

        /// <summary>A fresh engine: no objects, scenes or Resources, time at 0, and fresh stand-in state.</summary>
        public static void Reset(int seed = 0)
        {
            objects.Clear(); behaviours.Clear(); colliders.Clear(); coroutines.Clear(); invokes.Clear();
            overlaps.Clear(); scenes.Clear(); Resources.assets.Clear(); Logs.Clear();
            suspended = 0; pendingScene = -1; ActiveScene = -1; BuildingPrefab = false; QuitRequested = false;
            Time.now = 0; realTime = 0; Time.deltaTime = 0; Time.timeScale = 1;
            Input.held = Input.wasHeld = false; Input.mousePosition = Vector3.zero; Input.acceleration = Vector3.zero;
            Random.rng = new System.Random(seed);
            DG.Tweening.DOTween.tweens.Clear();
            PreviewLabs.PlayerPrefs.Unload();
            GameInterface.callback = null;
        }

        public static void RegisterScene(string name, Action build) => scenes.Add((name, build));
        public static void RegisterResource(string path, Object asset) => Resources.assets[path] = asset;

        /// <summary>Loads a scene at once (the host's first load).</summary>
        public static void LoadNow(int index)
        {
            pendingScene = -1;
            objects.RemoveAll(o => !o);
            foreach (var go in objects.ToArray())
                if (go && go.transform.parent == null && !go.keep) Destroy(go);
            overlaps.Clear();
            ActiveScene = index;
            scenes[index].build();
        }

        internal static void RequestLoad(int index) => pendingScene = index;
        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        public static void SetMouse(bool held, Vector3 position) { Input.held = held; Input.mousePosition = position; }
        public static void SetTilt(float x) => Input.acceleration = new Vector3(x, 0, 0);

        /// <summary>One frame of `step` seconds.</summary>
        public static void Tick(float step = 0.02f)
        {
            Time.deltaTime = step * Time.timeScale;
            Time.now += Time.deltaTime;
            realTime += step;
            behaviours.RemoveAll(b => !b);
            colliders.RemoveAll(c => !c);
            for (int i = 0; i < behaviours.Count; i++)
            {
                var b = behaviours[i];
                if (!b.started && b.awoken && b && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            // FixedUpdate and the contact check run exactly once per Tick while time moves,
            // whereas Unity runs FixedUpdate on its own fixed step, zero or several times in a
            // frame.
            if (Time.deltaTime > 0)
            {
                Broadcast("FixedUpdate");
                CheckCollisions();
            }
            Broadcast("Update");
            foreach (var c in coroutines.ToArray())
                if (Time.now >= c.resumeAt - 1e-6) Step(c);
            foreach (var inv in invokes.ToArray())
            {
                if (Time.now < inv.due - 1e-6) continue;
                invokes.Remove(inv);
                if (inv.target) Send(inv.target, inv.method);
            }
            DG.Tweening.DOTween.Step(Time.deltaTime);
            Input.wasHeld = Input.held;
            if (pendingScene >= 0) LoadNow(pendingScene);
        }

        static void Broadcast(string message)
        {
            foreach (var b in behaviours.ToArray())
                if (b && b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, message);
        }

        internal static void Log(string line)
        {
            Logs.Add(line);
            OnLog?.Invoke(line);
        }

        internal static void Register(GameObject go)
        {
            if (!go.prefab) objects.Add(go);
        }

        internal static Component Create(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = go;
            go.components.Add(c);
            if (!go.prefab)
            {
                if (c is MonoBehaviour b) behaviours.Add(b);
                if (c is Collider col) colliders.Add(col);
            }
            return c;
        }

        internal static void Awake(Component c)
        {
            if (suspended > 0 || c.gameObject.prefab) return;
            if (c is AudioSource source && source.playOnAwake) source.Play();
            if (!(c is MonoBehaviour b) || b.awoken) return;
            b.awoken = true;
            Send(b, "Awake");
        }

        /// <summary>Wakes what an activation (or a move under an active parent) brought into the hierarchy.</summary>
        internal static void Activated(GameObject go)
        {
            if (suspended > 0 || go.prefab || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray()) if (c) Awake(c);
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activated(child.gameObject);
        }

        /// <summary>
        /// Here the object counts as destroyed at once and neither OnDisable nor OnDestroy is sent,
        /// whereas Unity defers destruction to the end of the frame and sends both. Destroying a
        /// Transform is silently ignored here, whereas Unity refuses it with an error.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (!obj) return;
            if (obj is Component c)
            {
                if (c is Transform) return;
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var go = (GameObject)obj;
            foreach (var child in go.transform.children.ToArray()) Destroy(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
            foreach (var comp in go.components) comp.destroyed = true;
            go.destroyed = true;
        }

        /// <summary>Calls a message on one behaviour, private ones too; an exception is logged, as the engine does.</summary>
        internal static bool Send(MonoBehaviour b, string message, params object[] args)
        {
            var m = Find(b.GetType(), message, args.Length);
            if (m == null) return false;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.LogError("Exception: " + e.InnerException); }
            return true;
        }

        internal static bool Send(GameObject go, string message, params object[] args)
        {
            bool found = false;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b && b) found |= Send(b, message, args);
            return found;
        }

        /// <summary>
        /// A method is found only if it has exactly as many parameters as there are arguments. So a
        /// message such as OnCollisionEnter declared without its Collision parameter is never
        /// called here, though Unity calls it.
        /// </summary>
        static MethodInfo Find(Type type, string name, int argc)
        {
            if (methods.TryGetValue((type, name, argc), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == argc) { m = mi; break; }
            return methods[(type, name, argc)] = m;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            if (!c.owner || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); return; }
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError("Exception: " + e); more = false; }
            if (!more) { coroutines.Remove(c); return; }
            // Any yield other than WaitForSeconds resumes on the next Tick, including a nested
            // coroutine, which is not run here, whereas Unity waits for a nested coroutine to
            // finish.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.now + w.seconds : Time.now + 1e-9;
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay) => invokes.Add((target, method, Time.now + delay));
        internal static void CancelInvoke(MonoBehaviour target, string method) =>
            invokes.RemoveAll(i => ReferenceEquals(i.target, target) && (method == null || i.method == method));

        /// <summary>
        /// Only enter messages and OnTriggerExit are sent, never OnCollisionStay, OnCollisionExit
        /// or OnTriggerStay as in Unity. No Rigidbody is needed either, whereas Unity requires one
        /// on at least one side of a contact.
        /// </summary>
        static void CheckCollisions()
        {
            var live = colliders.FindAll(c => c && c.enabled && c.gameObject.activeInHierarchy);
            var alive = new HashSet<Collider>(live);
            overlaps.RemoveWhere(key => !alive.Contains(key.Item1) || !alive.Contains(key.Item2));
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (a.gameObject == b.gameObject) continue;
                    bool now = Overlap(a, b), was = overlaps.Contains((a, b));
                    if (now == was) continue;
                    if (now) overlaps.Add((a, b)); else overlaps.Remove((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        string message = now ? "OnTriggerEnter" : "OnTriggerExit";
                        Send(a.gameObject, message, b);
                        Send(b.gameObject, message, a);
                    }
                    else if (now)
                    {
                        Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
                        Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
                    }
                }
        }

        static bool Overlap(Collider a, Collider b)
        {
            Box(a, out var ca, out var ha);
            Box(b, out var cb, out var hb);
            return Math.Abs(ca.x - cb.x) < ha.x + hb.x && Math.Abs(ca.y - cb.y) < ha.y + hb.y && Math.Abs(ca.z - cb.z) < ha.z + hb.z;
        }

        /// <summary>
        /// Every collider is an axis-aligned box at its transform's position, and rotation and
        /// scale are ignored. Any collider that is not a BoxCollider is treated as a unit cube,
        /// unlike Unity's real shapes.
        /// </summary>
        static void Box(Collider c, out Vector3 center, out Vector3 half)
        {
            var box = c as BoxCollider;
            center = c.transform.position + (box ? box.center : Vector3.zero);
            half = (box ? box.size : Vector3.one) * 0.5f;
        }

        /// <summary>
        /// Copies a GameObject tree with its components. Serialized fields (public or [SerializeField])
        /// are copied, references into the tree point at the copies, other fields keep their initial values.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component from, Component to)>();
            suspended++;
            bool prefabMode = BuildingPrefab;
            BuildingPrefab = false;
            GameObject root;
            try
            {
                root = CloneTree(original, null, map, pairs);
                foreach (var (from, to) in pairs) CopyFields(from, to, map);
                root.name = original.name + "(Clone)";
                root.transform.localPosition = original.transform.position;
            }
            finally { suspended--; BuildingPrefab = prefabMode; }
            Activated(root);
            return root;
        }

        static GameObject CloneTree(GameObject from, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var types = from.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes;
            var go = new GameObject(from.name, types) { tag = from.tag };
            map[from] = go;
            if (parent != null) go.transform.SetParent(parent, false);
            go.SetActive(from.activeSelf);
            foreach (var c in from.components)
            {
                var copy = c is Transform ? go.transform : Create(go, c.GetType());
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (var child in from.transform.children) CloneTree(child.gameObject, go.transform, map, pairs);
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly;
                    if (serialized && Serializable(f.FieldType)) f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        /// <summary>
        /// A field whose type is a plain class, even one marked Serializable, is left at its
        /// initial value in the copy, whereas Unity's Instantiate copies such fields.
        /// </summary>
        static bool Serializable(Type t) =>
            t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
            || (t.IsArray && Serializable(t.GetElementType()))
            || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]));

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var copy) ? copy : o;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}

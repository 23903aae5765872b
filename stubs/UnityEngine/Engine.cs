// Stand-in for the Unity engine (UnityEngine): the player loop, scenes, time, input, PlayerPrefs,
// Resources, Debug and the static engine services the scripts call. `Engine` is the stand-in's own
// door for the host: it registers scene builders and prefabs, steps frames and sets input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Component> pending = new List<Component>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<string> sceneOrder = new List<string>();
        static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static int building;
        static string pendingScene;
        internal static string activeScene = "";

        /// <summary>Where Debug.Log lines go; the console unless a test listens.</summary>
        public static Action<string> Output = Console.WriteLine;
        /// <summary>Exceptions thrown by scripts, logged and kept as Unity's console would.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        /// <summary>Seconds a LoadLevelAsync takes to reach 0.9 progress.</summary>
        public static float LoadSeconds = 1f;

        class Invocation { public MonoBehaviour mb; public string name; public float at, rate; }

        public static string ActiveScene { get { return activeScene; } }
        public static void RegisterScene(string name, Action builder) { if (!scenes.ContainsKey(name)) sceneOrder.Add(name); scenes[name] = builder; }
        public static void RegisterResource(string path, Object asset) { resources[path] = asset; }
        internal static Object LoadResource(string path) { Object o; return resources.TryGetValue(path, out o) ? o : null; }

        /// <summary>Builds a prefab: an object that never runs and is kept across scenes; its copies run.</summary>
        public static GameObject Prefab(Func<GameObject> make)
        {
            building++;
            GameObject g;
            try { g = make(); }
            finally { building--; }
            foreach (var t in g.GetComponentsInChildren<Transform>(true)) t.gameObject.isPrefab = true;
            pending.RemoveAll(c => c.go.isPrefab);
            return g;
        }

        internal static void Register(GameObject g) { objects.Add(g); }
        public static IEnumerable<GameObject> LiveObjects() { return objects.Where(g => !g.destroyed && !g.isPrefab).ToList(); }
        /// <summary>Scene objects in hierarchy order (roots in creation order, children depth first).</summary>
        public static IEnumerable<GameObject> Hierarchy()
        {
            var list = new List<GameObject>();
            foreach (var g in objects) if (!g.destroyed && !g.isPrefab && g.tf.parent == null) Walk(g, list);
            return list;
        }
        static void Walk(GameObject g, List<GameObject> list) { list.Add(g); foreach (var c in g.tf.children) Walk(c.gameObject, list); }

        internal static void Added(Component c)
        {
            if (c is Behaviour) behaviours.Add((Behaviour)c);
            if (building > 0 || c.go.isPrefab) { pending.Add(c); return; }
            if (c.go.activeInHierarchy) Wake(c);
        }
        internal static void Instantiated(GameObject root, List<Component> comps)
        {
            foreach (var c in comps) if (c is Behaviour) behaviours.Add((Behaviour)c);
            if (building > 0) { pending.AddRange(comps); return; }
            foreach (var c in comps) if (!c.destroyed && c.go.activeInHierarchy) Wake(c);
        }
        static void Wake(Component c)
        {
            if (c.destroyed) return;
            var b = c as Behaviour;
            if (b == null) { c.EngineEnable(); return; }
            if (b.awoken) return;
            b.awoken = true;
            var mb = b as MonoBehaviour;
            if (mb != null) Messages.Send(mb, "Awake", null);
            if (b.isEnabled && b.go.activeInHierarchy && !b.destroyed)
            {
                b.EngineEnable();
                if (mb != null) Messages.Send(mb, "OnEnable", null);
            }
        }
        internal static void Activated(GameObject g)
        {
            if (building > 0 || g.isPrefab) return;
            foreach (var c in g.GetComponentsInChildren<Component>(false))
            {
                var b = c as Behaviour;
                if (c.destroyed || !c.go.activeInHierarchy) continue;
                if (b == null || !b.awoken) { Wake(c); continue; }
                if (!b.isEnabled) continue;
                b.EngineEnable();
                if (b is MonoBehaviour) Messages.Send((MonoBehaviour)b, "OnEnable", null);
            }
        }
        internal static void Deactivating(GameObject g)
        {
            if (g.isPrefab) return;
            foreach (var mb in g.GetComponentsInChildren<MonoBehaviour>(false))
            {
                if (mb.awoken && mb.isEnabled && building == 0) Messages.Send(mb, "OnDisable", null);
                mb.StopAllCoroutines();
            }
        }

        internal static void ScheduleDestroy(Object o, float t) { toDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }
        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            var g = o as GameObject;
            if (g != null)
            {
                foreach (var mb in g.GetComponentsInChildren<MonoBehaviour>(true))
                {
                    if (mb.awoken && mb.isEnabled && mb.go.activeInHierarchy) Messages.Send(mb, "OnDisable", null);
                    if (mb.awoken) Messages.Send(mb, "OnDestroy", null);
                    mb.StopAllCoroutines();
                }
                foreach (var t in g.GetComponentsInChildren<Transform>(true))
                {
                    t.gameObject.destroyed = true;
                    foreach (var c in t.gameObject.components) c.destroyed = true;
                }
                if (g.tf.parent != null) g.tf.parent.children.Remove(g.tf);
                return;
            }
            var comp = o as Component;
            // Destroying a Transform only marks it destroyed and leaves its GameObject in place,
            // whereas Unity refuses to destroy a Transform.
            if (comp == null || comp is Transform) { o.destroyed = true; return; }
            var m = comp as MonoBehaviour;
            if (m != null)
            {
                if (m.awoken && m.isEnabled && m.go.activeInHierarchy) Messages.Send(m, "OnDisable", null);
                if (m.awoken) Messages.Send(m, "OnDestroy", null);
                m.StopAllCoroutines();
            }
            comp.destroyed = true;
            comp.go.components.Remove(comp);
        }

        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
        {
            invokes.Add(new Invocation { mb = mb, name = name, at = Time.time + time, rate = rate });
        }
        internal static void CancelInvokes(MonoBehaviour mb, string name) { invokes.RemoveAll(i => i.mb == (object)mb && (name == null || i.name == name)); }
        internal static bool IsInvoking(MonoBehaviour mb, string name) { return invokes.Any(i => i.mb == (object)mb && (name == null || i.name == name)); }

        internal static void ReportException(Exception e, Object context)
        {
            Exceptions.Add(e);
            string where = new System.Diagnostics.StackTrace(e, true).GetFrames()?.Select(f => f.GetMethod()).Where(m => m != null)
                .Select(m => m.DeclaringType?.Name + "." + m.Name).FirstOrDefault();
            Debug.LogError(e.GetType().Name + ": " + e.Message + " at " + where + (context != null ? " (" + context.name + ")" : ""));
        }

        // ---- scenes ----
        internal static void RequestLoad(string name)
        {
            if (!scenes.ContainsKey(name)) { SceneMissing(name); return; }
            pendingScene = name;
        }
        static void SceneMissing(string name)
        {
            Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
        }
        internal static string SceneByIndex(int i) { return i >= 0 && i < sceneOrder.Count ? sceneOrder[i] : "#" + i; }
        internal static int SceneIndex(string name) { return sceneOrder.IndexOf(name); }
        internal static AsyncOperation LoadAsync(string name)
        {
            if (!scenes.ContainsKey(name)) { SceneMissing(name); return null; }
            var op = new AsyncOperation { scene = name };
            loads.Add(op);
            return op;
        }

        /// <summary>Loads a scene now: every object not kept by DontDestroyOnLoad goes, the builder runs, then all wake.</summary>
        public static bool LoadScene(string name)
        {
            Action builder;
            if (!scenes.TryGetValue(name, out builder)) { SceneMissing(name); return false; }
            pendingScene = null;
            foreach (var g in objects.ToList()) if (!g.destroyed && !g.isPrefab && g.tf.parent == null && !g.keepOnLoad) DestroyNow(g);
            Purge();
            activeScene = name;
            Build(builder);
            return true;
        }
        // Runs a builder as a scene file loads: nothing wakes until it returns.
        static void Build(Action builder)
        {
            building++;
            try { builder(); }
            finally { building--; }
            if (building == 0) WakePending();
        }
        static void WakePending()
        {
            var list = pending.ToList();
            pending.Clear();
            foreach (var c in list) if (!c.destroyed && !c.go.isPrefab && c.go.activeInHierarchy) Wake(c);
        }
        static void Purge()
        {
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            invokes.RemoveAll(i => i.mb.destroyed);
            toDestroy.RemoveAll(kv => kv.Key.destroyed);
        }

        // ---- the frame ----
        /// <summary>Runs one frame of dt seconds (unscaled), as Unity's player loop does.</summary>
        public static void Step(float dt = 1f / 30f)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += dt;
            Input.BeginFrame();

            foreach (var b in Snapshot()) if (b is MonoBehaviour && !((MonoBehaviour)b).started && Runs(b))
                {
                    var mb = (MonoBehaviour)b;
                    mb.started = true;
                    Messages.Send(mb, "Start", null);
                }
            if (Time.deltaTime > 0)
            {
                // FixedUpdate and the physics step run exactly once a frame with the frame's
                // scaled deltaTime, unlike Unity's fixed timestep, which can run them zero or
                // several times in one frame.
                Call("FixedUpdate");
                Physics.Step(Time.deltaTime);
            }
            Call("Update");
            foreach (var b in Snapshot()) if (b is AI.NavMeshAgent && b.isActiveAndEnabled && !b.go.isPrefab) ((AI.NavMeshAgent)b).Move(Time.deltaTime);
            RunInvokes();
            RunCoroutines();
            Call("LateUpdate");

            foreach (var op in loads.ToList())
            {
                // Progress grows by dt * 0.9 / LoadSeconds each frame instead of following real
                // loading: at dt 1/30 and LoadSeconds 1 it gains 0.03 a frame and reaches 0.9
                // after 30 frames, and the scene then loads at the end of that frame if activation
                // is allowed.
                op.progress = Mathf.Min(0.9f, op.progress + dt * 0.9f / LoadSeconds);
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    loads.Remove(op);
                    op.progress = 1f; op.isDone = true;
                    pendingScene = op.scene;
                }
            }
            foreach (var kv in toDestroy.ToList())
                if (kv.Value <= Time.time + 1e-5f) { toDestroy.Remove(kv); DestroyNow(kv.Key); }
            Input.EndFrame();
            Purge();
            if (pendingScene != null) LoadScene(pendingScene);
        }
        static List<Behaviour> Snapshot() { return behaviours.ToList(); }
        static bool Runs(Behaviour b) { return !b.destroyed && b.awoken && b.isEnabled && !b.go.isPrefab && b.go.activeInHierarchy; }
        static void Call(string message)
        {
            foreach (var b in Snapshot())
            {
                var mb = b as MonoBehaviour;
                if (mb != null && mb.started && Runs(mb) && Messages.Has(mb, message)) Messages.Send(mb, message, null);
            }
        }
        static void RunInvokes()
        {
            foreach (var inv in invokes.ToList())
            {
                if (!invokes.Contains(inv) || inv.at > Time.time + 1e-5f) continue;
                if (inv.mb.destroyed) { invokes.Remove(inv); continue; }
                if (inv.rate >= 0) inv.at += Mathf.Max(inv.rate, 1e-4f); else invokes.Remove(inv);
                if (!Messages.Send(inv.mb, inv.name, null))
                    Debug.LogError("Trying to Invoke method: " + inv.mb.GetType().Name + "." + inv.name + " couldn't be called.");
            }
        }
        static void RunCoroutines()
        {
            foreach (var b in Snapshot())
            {
                var mb = b as MonoBehaviour;
                if (mb == null || mb.destroyed || mb.coroutines.Count == 0) continue;
                foreach (var co in mb.coroutines.ToList())
                    if (!co.done && co.startFrame != Time.frameCount && co.Ready()) co.Advance();
            }
        }

        // ---- input, for the host ----
        public static void SetAxis(string name, float value) { Input.axes[name] = value; }
        public static void PressKey(KeyCode k) { Input.tapped.Add(k); }
        public static void HoldKey(KeyCode k) { Input.toHold.Add(k); }
        public static void ReleaseKey(KeyCode k) { Input.toRelease.Add(k); }
        public static void SetTouches(params Touch[] touches) { Input.touchList = touches.ToList(); }

        // ---- PlayerPrefs in a file, for the host ----
        public static void LoadPrefs(string path) { PlayerPrefs.LoadFile(path); }
        public static void SavePrefs(string path) { PlayerPrefs.SaveFile(path); }
        public static void SetPref(string key, object value) { PlayerPrefs.values[key] = value; }
        public static IEnumerable<KeyValuePair<string, object>> Prefs() { return PlayerPrefs.values.OrderBy(kv => kv.Key, StringComparer.Ordinal); }

        /// <summary>Forgets everything: objects, scenes, prefabs, prefs, time and input (tests start from here).</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToList()) if (!g.destroyed && g.tf != null && g.tf.parent == null) DestroyNow(g);
            objects.Clear(); behaviours.Clear(); pending.Clear(); scenes.Clear(); sceneOrder.Clear(); resources.Clear();
            toDestroy.Clear(); invokes.Clear(); loads.Clear(); Exceptions.Clear();
            building = 0; pendingScene = null; activeScene = "";
            PlayerPrefs.DeleteAll();
            Time.Reset();
            Input.Reset();
            Physics.Reset();
            AudioListener.volume = 1f; AudioListener.pause = false;
            Random.InitState(1);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// fixedDeltaTime follows the frame's deltaTime and ignores assignment, and smoothDeltaTime
        /// is the unsmoothed deltaTime, unlike Unity.
        /// </summary>
        public static float fixedDeltaTime { get { return deltaTime; } set { } }
        public static float smoothDeltaTime { get { return deltaTime; } }
        /// <summary>
        /// Counts the unscaled seconds stepped by the host, not wall-clock time as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        /// <summary>
        /// Equals time and is not reset when a scene loads, unlike Unity.
        /// </summary>
        public static float timeSinceLevelLoad { get { return time; } }
        public static int frameCount { get; internal set; }
        internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = 0; timeScale = 1; frameCount = 0; }
    }

    /// <summary>
    /// A subset of Unity's keys, numbered from 0 in this order, so casts between KeyCode and int do
    /// not match Unity's key codes.
    /// </summary>
    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, LeftShift, RightShift, LeftControl, UpArrow, DownArrow, LeftArrow, RightArrow,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Mouse0, Mouse1
    }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> tapped = new HashSet<KeyCode>(), toHold = new HashSet<KeyCode>(), toRelease = new HashSet<KeyCode>();
        internal static List<Touch> touchList = new List<Touch>();
        static readonly HashSet<KeyCode> tapHeld = new HashSet<KeyCode>();

        internal static void BeginFrame()
        {
            foreach (var k in tapped.Concat(toHold)) { if (!held.Contains(k)) down.Add(k); held.Add(k); }
            foreach (var k in tapped) if (!toHold.Contains(k)) tapHeld.Add(k);
            foreach (var k in toRelease) { if (held.Remove(k)) up.Add(k); }
            tapped.Clear(); toHold.Clear(); toRelease.Clear();
        }
        internal static void EndFrame()
        {
            down.Clear(); up.Clear();
            foreach (var k in tapHeld) toRelease.Add(k);
            tapHeld.Clear();
            for (int i = 0; i < touchList.Count; i++)
            {
                var t = touchList[i];
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) { touchList.RemoveAt(i--); continue; }
                if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved) { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; }
                touchList[i] = t;
            }
        }
        internal static void Reset() { axes.Clear(); held.Clear(); down.Clear(); up.Clear(); tapped.Clear(); toHold.Clear(); toRelease.Clear(); tapHeld.Clear(); touchList.Clear(); }

        /// <summary>
        /// An axis the host never set reads 0, where Unity throws for an axis missing from its
        /// input settings; values come back with no smoothing, so GetAxisRaw gives the same.
        /// </summary>
        public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
        public static float GetAxisRaw(string name) { return GetAxis(name); }
        public static bool GetKey(KeyCode k) { return held.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
        /// <summary>
        /// The string is parsed as a KeyCode name ignoring case, so "space" works but Unity names
        /// such as "left shift" or "up" give false.
        /// </summary>
        public static bool GetKey(string k) { KeyCode c; return Enum.TryParse(k, true, out c) && GetKey(c); }
        public static bool GetKeyDown(string k) { KeyCode c; return Enum.TryParse(k, true, out c) && GetKeyDown(c); }
        /// <summary>
        /// Input Manager buttons always read false here, where Unity reads the buttons set up in
        /// its input settings; only keys, mouse buttons and axes set by the host are seen.
        /// </summary>
        public static bool GetButton(string name) { return false; }
        public static bool GetButtonDown(string name) { return false; }
        public static bool GetButtonUp(string name) { return false; }
        /// <summary>
        /// Any button other than 0, including the middle button 2, reads the right mouse button,
        /// unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int b) { return GetKey(b == 0 ? KeyCode.Mouse0 : KeyCode.Mouse1); }
        public static bool GetMouseButtonDown(int b) { return GetKeyDown(b == 0 ? KeyCode.Mouse0 : KeyCode.Mouse1); }
        public static bool GetMouseButtonUp(int b) { return GetKeyUp(b == 0 ? KeyCode.Mouse0 : KeyCode.Mouse1); }
        public static Vector3 mousePosition { get; set; }
        public static int touchCount { get { return touchList.Count; } }
        public static Touch GetTouch(int i) { return touchList[i]; }
        public static Touch[] touches { get { return touchList.ToArray(); } }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool anyKey { get { return held.Count > 0; } }
        public static bool anyKeyDown { get { return down.Count > 0; } }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
        /// <summary>
        /// Writes nothing; values reach a file only when the host calls Engine.SavePrefs, unlike
        /// Unity, which stores them on disk.
        /// </summary>
        public static void Save() { }

        // One line a key: key, type (int, float, string) and value, separated by tabs.
        internal static void LoadFile(string path)
        {
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var p = line.Split('\t');
                if (p.Length < 3) continue;
                string v = string.Join("\t", p.Skip(2));
                if (p[1] == "int") values[p[0]] = int.Parse(v, CultureInfo.InvariantCulture);
                else if (p[1] == "float") values[p[0]] = float.Parse(v, CultureInfo.InvariantCulture);
                else values[p[0]] = v;
            }
        }
        internal static void SaveFile(string path)
        {
            File.WriteAllLines(path, values.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv =>
                kv.Key + "\t" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }
    }

    public enum RuntimePlatform { WindowsEditor, OSXEditor, LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static bool isPlaying { get { return true; } }
        // The host is a desktop program: the keyboard axes move the player.
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static string loadedLevelName { get { return Engine.activeScene; } }
        public static int loadedLevel { get { return Engine.SceneIndex(Engine.activeScene); } }
        public static int targetFrameRate { get; set; }
        public static bool runInBackground { get; set; }
        /// <summary>
        /// The system temp folder, shared by every run, not a folder of the application's own as in
        /// Unity.
        /// </summary>
        public static string persistentDataPath { get { return Path.GetTempPath(); } }
        public static string version { get { return "1.0"; } }
        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        public static void LoadLevel(int index) { Engine.RequestLoad(Engine.SceneByIndex(index)); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadAsync(name); }
        public static AsyncOperation LoadLevelAsync(int index) { return Engine.LoadAsync(Engine.SceneByIndex(index)); }
        /// <summary>
        /// Only logs the URL; nothing is opened, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        /// <summary>
        /// Only logs; the host keeps running and stepping frames, where Unity's player would quit.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.LoadResource(path); }
        public static T Load<T>(string path) where T : Object { return Engine.LoadResource(path) as T; }
        public static Object Load(string path, Type t) { var o = Engine.LoadResource(path); return o != null && t.IsInstanceOfType(o) ? o : null; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Output(message == null ? "Null" : message.ToString()); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Log(message); }
        public static void LogWarning(object message, Object context) { Log(message); }
        /// <summary>
        /// Warnings and errors go to the same Output as Log with no level or context, so a listener
        /// cannot tell them apart by kind, unlike Unity's console.
        /// </summary>
        public static void LogError(object message) { Log(message); }
        public static void LogError(object message, Object context) { Log(message); }
        /// <summary>
        /// Only the type and message are written, without the stack trace Unity logs.
        /// </summary>
        public static void LogException(Exception e) { Log(e.GetType().Name + ": " + e.Message); }
        /// <summary>
        /// These drawing calls, like the Gizmos ones below, draw nothing.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color color) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color color, float duration) { }
        public static void Break() { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawSphere(Vector3 c, float r) { }
        public static void DrawWireSphere(Vector3 c, float r) { }
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawCube(Vector3 c, Vector3 s) { }
        public static void DrawWireCube(Vector3 c, Vector3 s) { }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        /// <summary>
        /// A fixed 320 dots per inch whatever the host screen, where Unity reports the device's
        /// value.
        /// </summary>
        public static float dpi { get { return 320f; } }
        public static int sleepTimeout { get; set; }
    }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class SystemInfo
    {
        public static int graphicsMemorySize { get; set; } = 2048;
        public static int systemMemorySize { get; set; } = 4096;
        public static string deviceModel { get { return "host"; } }
        public static string deviceUniqueIdentifier { get { return "host"; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
    }

    public static class QualitySettings
    {
        static int level = 2;
        public static string[] names { get { return new[] { "Low", "Medium", "High" }; } }
        public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
        public static int GetQualityLevel() { return level; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }
    public enum LoadSceneMode { Single, Additive }
    public static class SceneManager
    {
        public static void LoadScene(string name) { Engine.RequestLoad(name); }
        public static void LoadScene(int index) { Engine.RequestLoad(Engine.SceneByIndex(index)); }
        /// <summary>
        /// The mode is ignored: an additive load replaces the scene like a single load, destroying
        /// every root object not kept by DontDestroyOnLoad, unlike Unity.
        /// </summary>
        public static void LoadScene(string name, LoadSceneMode mode) { Engine.RequestLoad(name); }
        public static AsyncOperation LoadSceneAsync(string name) { return Engine.LoadAsync(name); }
        public static AsyncOperation LoadSceneAsync(int index) { return Engine.LoadAsync(Engine.SceneByIndex(index)); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene, buildIndex = Engine.SceneIndex(Engine.activeScene) }; }
    }
}

namespace UnityEngine.Advertisements
{
    // The Unity Ads package: the scripts only name its namespace.
    internal static class Advertisement { }
}

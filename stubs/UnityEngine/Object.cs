// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, coroutines and the scripting attributes. It follows Unity's rules where the scripts rely
// on them (destroyed objects equal null, Instantiate copies a hierarchy, messages found by name) and
// draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Models Unity's object graph in memory, and every Object takes an id from one shared counter.
    /// A GameObject holds its components in a list. AddComponent first adds any RequireComponent
    /// types that are missing, then fills in serialized defaults and tells Engine. Instantiate has
    /// Cloner walk the source hierarchy to build new objects and a map from each source to its
    /// copy. It then copies each component's fields through Serialization.Copy, so references
    /// inside the hierarchy land on the copies: every non-static field for engine types, only
    /// serialized fields for scripts. Messages finds script methods by name through cached
    /// reflection, and any IEnumerator a message returns becomes a Coroutine, which keeps nested
    /// enumerators on a stack and resumes when Ready allows.
    /// </summary>
    public class Object
    {
        static int nextId = 1;
        internal bool destroyed;
        internal int id = nextId++;
        string objName = "";

        /// <summary>
        /// Members of a destroyed object keep working here, and such an object only compares equal
        /// to null. Unity throws a MissingReferenceException when a destroyed object's members are
        /// used.
        /// </summary>
        public virtual string name { get { return objName; } set { objName = value; } }
        public int GetInstanceID() { return id; }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
        public override int GetHashCode() { return id; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, position, rotation, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Cloner.Clone(original, position, rotation, parent); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, null, null, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Cloner.Clone(original, null, null, parent, worldPositionStays); }
        public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, position, rotation, null); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Engine.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }
        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components are searched, so FindObjectsOfType<GameObject>() finds nothing here,
            // whereas Unity returns every active GameObject for that type.
            return Engine.LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tf;
        internal bool active = true;
        internal bool keepOnLoad;
        internal bool isPrefab;
        string goTag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Engine.Register(this);
            AddInternal(types.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (Type t in types) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }
        internal GameObject(bool bare) { }

        public Transform transform { get { return tf; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted as a tag here. Unity throws when a tag is set that is not defined
        /// in the project's tag list, and its tag searches throw for such a tag too.
        /// </summary>
        public string tag { get { return goTag; } set { goTag = value; } }
        public bool CompareTag(string t) { return goTag == t; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (tf.parent == null || tf.parent.gameObject.activeInHierarchy); }
        }
        public bool isStatic { get; set; }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            if (!value) { if (was) Engine.Deactivating(this); active = false; }
            else { active = true; if (activeInHierarchy) Engine.Activated(this); }
        }

        internal Component AddInternal(Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            c.go = this;
            c.name = name;
            if (c is Transform) tf = (Transform)c;
            Serialization.FillDefaults(c);
            components.Add(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t)
        {
            if (typeof(Transform).IsAssignableFrom(t))
            {
                if (t.IsInstanceOfType(tf)) return tf;
                var old = tf;
                var rt = (Transform)AddInternal(t);
                rt.TakeOver(old);
                components.Remove(old);
                components.Remove(rt);
                components.Insert(0, rt);
                return rt;
            }
            // DisallowMultipleComponent is never checked, so a second copy of such a script is
            // added here, while Unity refuses to add it.
            foreach (RequireComponentAttribute rc in t.GetCustomAttributes(typeof(RequireComponentAttribute), true))
                foreach (Type need in new[] { rc.m_Type0, rc.m_Type1 })
                    if (need != null && GetComponent(need) == null) AddComponent(need);
            var c = AddInternal(t);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() { foreach (var c in components) if (!c.destroyed && c is T) return (T)(object)c; return default(T); }
        public Component GetComponent(Type t) { foreach (var c in components) if (!c.destroyed && t.IsInstanceOfType(c)) return c; return null; }
        public Component GetComponent(string type) { foreach (var c in components) if (!c.destroyed && c.GetType().Name == type) return c; return null; }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public Component GetComponentInChildren(Type t) { return GetComponentsInChildren<Component>(false).FirstOrDefault(t.IsInstanceOfType); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject g, bool inactive, List<T> list)
        {
            if (g.destroyed || !inactive && !g.activeInHierarchy) return;
            foreach (var c in g.components) if (!c.destroyed && c is T) list.Add((T)(object)c);
            foreach (var ch in g.tf.children.ToArray()) Collect(ch.gameObject, inactive, list);
        }
        /// <summary>
        /// This walks up through inactive GameObjects as well, and so does GetComponentsInParent
        /// below. Unity's versions skip components on inactive GameObjects unless inactive ones are
        /// asked for.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = tf; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }
        public T[] GetComponentsInParent<T>()
        {
            var list = new List<T>();
            for (Transform t = tf; t != null; t = t.parent) list.AddRange(t.gameObject.GetComponents<T>());
            return list.ToArray();
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.Trim('/').Split('/');
                var root = Engine.LiveObjects().FirstOrDefault(g => g.tf.parent == null && g.name == parts[0] && g.activeInHierarchy);
                var t = root == null ? null : root.transform.Find(string.Join("/", parts.Skip(1)));
                return t != null && t.gameObject.activeInHierarchy ? t.gameObject : (parts.Length == 1 ? root : null);
            }
            return Engine.LiveObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.LiveObjects().FirstOrDefault(g => g.goTag == tag && g.activeInHierarchy); }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.LiveObjects().Where(g => g.goTag == tag && g.activeInHierarchy).ToArray(); }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool got = false;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed && Messages.Send((MonoBehaviour)c, methodName, value)) got = true;
            if (!got && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        /// <summary>
        /// options is ignored, and no error is logged when nothing receives the message. Unity logs
        /// one under RequireReceiver.
        /// </summary>
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (var mb in GetComponentsInChildren<MonoBehaviour>()) Messages.Send(mb, methodName, value);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.tf; } }
        public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public bool CompareTag(string t) { return go.CompareTag(t); }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type t) { return go.GetComponent(t); }
        public Component GetComponent(string t) { return go.GetComponent(t); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>() { return go.GetComponentsInParent<T>(); }
        public void SendMessage(string methodName) { go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName, object value = null) { go.BroadcastMessage(methodName, value); }
        internal virtual void OnCloned() { }
        // What an engine component does when it comes alive (play on awake and the like).
        internal virtual void EngineEnable() { }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        internal bool awoken;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (!awoken || !go.activeInHierarchy) return;
                if (value) EngineEnable();
                if (this is MonoBehaviour) Messages.Send((MonoBehaviour)this, value ? "OnEnable" : "OnDisable", null);
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && go.activeInHierarchy; } }
        internal override void OnCloned() { awoken = false; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();
        internal override void OnCloned() { base.OnCloned(); started = false; coroutines = new List<Coroutine>(); }

        public static void print(object message) { Debug.Log(message); }
        public bool useGUILayout { get; set; }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvokes(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }
        public bool IsInvoking() { return Engine.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            if (!go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Advance();
            return co;
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Messages.Find(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var co = StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null));
            if (co != null) co.methodName = methodName;
            return co;
        }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in coroutines.ToArray()) if (c.Holds(routine)) c.Stop(); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopCoroutine(string methodName) { foreach (var c in coroutines.ToArray()) if (c.methodName == methodName) c.Stop(); }
        public void StopAllCoroutines() { foreach (var c in coroutines.ToArray()) c.Stop(); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal string methodName;
        internal bool done;
        internal int startFrame = -1;
        float resumeAt = -1f;
        bool realtime;
        object waitingFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
        internal bool Holds(IEnumerator e) { return stack.Contains(e); }
        internal void Stop() { done = true; owner.coroutines.Remove(this); }

        internal bool Ready()
        {
            if (resumeAt >= 0f) return (realtime ? Time.unscaledTime : Time.time) >= resumeAt - 1e-5f;
            if (waitingFor is AsyncOperation) return ((AsyncOperation)waitingFor).isDone;
            if (waitingFor is Coroutine) return ((Coroutine)waitingFor).done;
            if (waitingFor is CustomYieldInstruction) return !((CustomYieldInstruction)waitingFor).keepWaiting;
            // Anything else counts as ready at once, including null, WaitForEndOfFrame and
            // WaitForFixedUpdate. Unity resumes those last two only at the end of the frame and
            // after the physics step.
            return true;
        }

        internal void Advance()
        {
            resumeAt = -1f; waitingFor = null; realtime = false;
            startFrame = Time.frameCount;
            while (!done && stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Engine.ReportException(e, owner); Stop(); return; }
                if (done) return;
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) { resumeAt = Time.time + ((WaitForSeconds)y).seconds; return; }
                if (y is WaitForSecondsRealtime) { resumeAt = Time.unscaledTime + ((WaitForSecondsRealtime)y).seconds; realtime = true; return; }
                waitingFor = y;
                return;
            }
            if (stack.Count == 0) Stop();
        }
    }

    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class WaitForSecondsRealtime { internal float seconds; public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Vector3 lpos;
        internal Quaternion lrot = Quaternion.identity;
        internal Vector3 lscale = Vector3.one;
        internal Transform parentTf;
        internal List<Transform> children = new List<Transform>();

        internal void TakeOver(Transform old)
        {
            lpos = old.lpos; lrot = old.lrot; lscale = old.lscale; parentTf = old.parentTf;
            children = old.children;
            foreach (var c in children) c.parentTf = this;
            if (parentTf != null) parentTf.children[parentTf.children.IndexOf(old)] = this;
            old.children = new List<Transform>(); old.parentTf = null;
        }

        public Vector3 localPosition { get { return lpos; } set { lpos = value; } }
        public Quaternion localRotation { get { return lrot; } set { lrot = value.normalized; } }
        public Vector3 localScale { get { return lscale; } set { lscale = value; } }
        public Vector3 localEulerAngles { get { return lrot.eulerAngles; } set { lrot = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return parentTf == null ? lscale : Vector3.Scale(parentTf.lossyScale, lscale); } }

        public Vector3 position
        {
            get { return parentTf == null ? lpos : parentTf.TransformPoint(lpos); }
            set { lpos = parentTf == null ? value : parentTf.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentTf == null ? lrot : parentTf.rotation * lrot; }
            set { lrot = (parentTf == null ? value : Quaternion.Inverse(parentTf.rotation) * value).normalized; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }

        public Transform parent { get { return parentTf; } set { SetParent(value, true); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
            if (parentTf != null) parentTf.children.Remove(this);
            parentTf = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                lscale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
        }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
        public Transform root { get { Transform t = this; while (t.parentTf != null) t = t.parentTf; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        public void DetachChildren() { foreach (var c in children.ToArray()) c.SetParent(null, true); }
        public int GetSiblingIndex() { return parentTf == null ? 0 : parentTf.children.IndexOf(this); }
        public void SetSiblingIndex(int i) { if (parentTf != null) { parentTf.children.Remove(this); parentTf.children.Insert(Mathf.Clamp(i, 0, parentTf.children.Count), this); } }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentTf) if (t == p) return true; return false; }
        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (var part in n.Split('/'))
            {
                cur = cur.children.FirstOrDefault(c => c.gameObject.name == part);
                if (cur == null) return null;
            }
            return cur;
        }
        public Transform FindChild(string n) { return Find(n); }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }
        public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
        public Vector3 TransformVector(Vector3 v) { return rotation * Vector3.Scale(lossyScale, v); }

        public void Translate(Vector3 t) { Translate(t, Space.Self); }
        public void Translate(Vector3 t, Space space) { position += space == Space.Self ? TransformDirection(t) : t; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
        public void Translate(float x, float y, float z, Space space) { Translate(new Vector3(x, y, z), space); }
        public void Translate(Vector3 t, Transform relativeTo) { position += relativeTo != null ? relativeTo.TransformDirection(t) : t; }
        public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
        public void Rotate(Vector3 euler, Space space)
        {
            Quaternion q = Quaternion.Euler(euler);
            if (space == Space.Self) localRotation = lrot * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
        public void Rotate(float x, float y, float z, Space space) { Rotate(new Vector3(x, y, z), space); }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
        public void Rotate(Vector3 axis, float angle, Space space)
        {
            if (space == Space.Self) localRotation = lrot * Quaternion.AngleAxis(angle, axis);
            else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target) { if (target != null) LookAt(target.position, Vector3.up); }
        public void LookAt(Transform target, Vector3 worldUp) { if (target != null) LookAt(target.position, worldUp); }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, worldUp);
        }
    }

    // Attributes the scripts carry; they change nothing here but what Unity's serializer would.
    [AttributeUsage(AttributeTargets.Field)] public class SerializeFieldAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspectorAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int a, int b) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponentAttribute : Attribute
    {
        public Type m_Type0, m_Type1;
        public RequireComponentAttribute(Type t) { m_Type0 = t; }
        public RequireComponentAttribute(Type t0, Type t1) { m_Type0 = t0; m_Type1 = t1; }
    }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditModeAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class DisallowMultipleComponentAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenuAttribute : Attribute { public AddComponentMenuAttribute(string menu) { } }

    // Finds Unity's messages (Awake, Update, OnTriggerEnter, ...) by name, private ones too.
    internal static class Messages
    {
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> cache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        internal static MethodInfo Find(Type t, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!cache.TryGetValue(t, out byName)) cache[t] = byName = new Dictionary<string, MethodInfo>();
            MethodInfo m;
            if (byName.TryGetValue(name, out m)) return m;
            for (Type k = t; k != null && k != typeof(MonoBehaviour) && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return byName[name] = m;
        }
        internal static bool Has(MonoBehaviour mb, string name) { return Find(mb.GetType(), name) != null; }
        // Calls the message; a script's exception is logged as Unity does and play goes on.
        internal static bool Send(MonoBehaviour mb, string name, object arg)
        {
            var m = Find(mb.GetType(), name);
            if (m == null) return false;
            try
            {
                var ps = m.GetParameters();
                object a = arg;
                if (ps.Length == 1 && a != null && !ps[0].ParameterType.IsInstanceOfType(a))
                    a = Convert.ChangeType(a, ps[0].ParameterType);
                object r = m.Invoke(mb, ps.Length == 1 ? new[] { a } : null);
                if (r is IEnumerator && name != "MoveNext") mb.StartCoroutine((IEnumerator)r);
            }
            catch (TargetInvocationException e) { Engine.ReportException(e.InnerException, mb); }
            return true;
        }
    }

    // What Unity's serializer does to a new component and to a copy.
    internal static class Serialization
    {
        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeFieldAttribute), true);
        }
        static bool IsEngineType(Type t) { return t.Namespace != null && t.Namespace.StartsWith("UnityEngine"); }
        internal static IEnumerable<FieldInfo> Fields(Type t, bool all)
        {
            for (Type k = t; k != null && k != typeof(object); k = k.BaseType)
                foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (all || IsEngineType(k) ? !f.IsStatic : IsSerialized(f)) yield return f;
        }
        static bool IsPlainSerializable(Type t)
        {
            return t.IsClass && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && t.IsSerializable
                && !typeof(Delegate).IsAssignableFrom(t) && !t.IsArray && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
        }
        internal static void FillDefaults(object o, int depth = 0)
        {
            if (depth > 4 || IsEngineType(o.GetType())) return;
            foreach (var f in Fields(o.GetType(), false))
            {
                if (IsEngineType(f.DeclaringType) || f.GetValue(o) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(o, "");
                else if (t.IsArray) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(t));
                else if (IsPlainSerializable(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    var v = Activator.CreateInstance(t);
                    FillDefaults(v, depth + 1);
                    f.SetValue(o, v);
                }
            }
        }

        // Copies a value for Instantiate: references into the copied hierarchy point at the copies,
        // arrays, lists and [Serializable] objects are copied, other references are shared.
        internal static object Copy(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            object m;
            if (v is Object) return map.TryGetValue(v, out m) ? m : v;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
            if (map.TryGetValue(v, out m)) return m;
            if (v is Array)
            {
                var a = (Array)((Array)v).Clone();
                map[v] = a;
                for (int i = 0; i < a.Length; i++) a.SetValue(Copy(a.GetValue(i), map), i);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var src = (IList)v;
                var l = (IList)Activator.CreateInstance(t);
                map[v] = l;
                foreach (var e in src) l.Add(Copy(e, map));
                return l;
            }
            if (IsPlainSerializable(t) && !(v is Events.UnityEventBase))
            {
                var n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                map[v] = n;
                foreach (var f in Fields(t, true)) f.SetValue(n, Copy(f.GetValue(v), map));
                return n;
            }
            return v;
        }
    }

    internal static class Cloner
    {
        internal static Object Clone(Object original, Vector3? pos, Quaternion? rot, Transform parent, bool worldStays = true)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            var order = new List<Component>();
            var sources = new List<Component>();
            GameObject copy = CopyObjects(src, map, order, sources);
            for (int i = 0; i < order.Count; i++)
            {
                Component c = order[i], s = sources[i];
                foreach (var f in Serialization.Fields(s.GetType(), false))
                    if (f.DeclaringType != typeof(Component) && f.DeclaringType != typeof(Object))
                        f.SetValue(c, Serialization.Copy(f.GetValue(s), map));
                c.OnCloned();
            }
            Transform t = copy.transform;
            t.parentTf = null;
            t.children = src.transform.children.Select(ch => (Transform)map[ch]).ToList();
            if (parent != null) t.SetParent(parent, worldStays && pos == null);
            if (pos != null) { t.position = pos.Value; t.rotation = rot.Value; }
            else if (parent == null) { t.position = src.transform.position; t.rotation = src.transform.rotation; }
            copy.name = src.name + "(Clone)";
            Engine.Instantiated(copy, order);
            return original is GameObject ? (Object)copy : (Object)map[original];
        }

        static GameObject CopyObjects(GameObject src, Dictionary<object, object> map, List<Component> order, List<Component> sources)
        {
            var g = new GameObject(true);
            g.name = src.name; g.tag = src.tag; g.layer = src.layer; g.active = src.active;
            map[src] = g;
            Engine.Register(g);
            foreach (var c in src.components)
            {
                if (c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                if (n is Transform) g.tf = (Transform)n;
                g.components.Add(n);
                map[c] = n;
                order.Add(n);
                sources.Add(c);
            }
            foreach (var ch in src.transform.children)
            {
                var cg = CopyObjects(ch.gameObject, map, order, sources);
                cg.tf.parentTf = g.tf;
            }
            return g;
        }
    }
}

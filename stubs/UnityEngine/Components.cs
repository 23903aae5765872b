// Stand-in for the Unity engine (UnityEngine, UnityEngine.AI): camera, animator, audio, particles,
// renderers, materials, sprites, RectTransform, CanvasGroup and NavMeshAgent. They keep the values the
// scripts set and draw or play nothing; the NavMeshAgent walks straight to its destination.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; }
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public static Camera main
        {
            get
            {
                return Engine.LiveObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }
        public static Camera[] allCameras { get { return Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray(); } }
        public Ray ViewportPointToRay(Vector3 v)
        {
            float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            // Rays always fan out as from a perspective camera, even with orthographic set, where
            // Unity gives parallel rays.
            Vector3 d = new Vector3((v.x * 2 - 1) * t * aspect, (v.y * 2 - 1) * t, 1f);
            return new Ray(transform.position, transform.rotation * d);
        }
        public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(new Vector3(p.x / Screen.width, p.y / Screen.height, 0)); }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 l = transform.InverseTransformDirection(p - transform.position);
            float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            if (Mathf.Abs(l.z) < 1e-6f) l.z = 1e-6f;
            return new Vector3((l.x / (l.z * t * aspect) + 1) / 2, (l.y / (l.z * t) + 1) / 2, l.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
        public Vector3 ViewportToWorldPoint(Vector3 v) { return ViewportPointToRay(v).GetPoint(v.z); }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return ScreenPointToRay(p).GetPoint(p.z); }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime { get; internal set; }
        /// <summary>
        /// Every state reports a length of 1 second, where Unity gives the clip's length, so
        /// normalizedTime is seconds since Play times speed.
        /// </summary>
        public float length { get { return 1f; } }
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        string state = "";
        float stateTime;
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public static int StringToHash(string name) { return name.GetHashCode(); }
        public void SetBool(string name, bool v) { parameters[name] = v; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
        public void SetFloat(string name, float v) { parameters[name] = v; }
        /// <summary>
        /// The damped form sets the value at once, ignoring dampTime and deltaTime, where Unity
        /// eases toward it.
        /// </summary>
        public void SetFloat(string name, float v, float dampTime, float deltaTime) { parameters[name] = v; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
        public void SetInteger(string name, int v) { parameters[name] = v; }
        public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int ? (int)v : 0; }
        /// <summary>
        /// A trigger is a stored true that no transition consumes, so it stays set until
        /// ResetTrigger or Rebind; Unity clears it once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters.Remove(name); }
        public void Play(string stateName) { state = stateName; stateTime = Time.time; }
        public void Play(string stateName, int layer) { Play(stateName); }
        public void Play(string stateName, int layer, float normalizedTime) { Play(stateName); }
        public void CrossFade(string stateName, float transition) { Play(stateName); }
        public void Rebind() { parameters.Clear(); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = state, normalizedTime = (Time.time - stateTime) * speed }; }
        /// <summary>The parameters, for the host's reading.</summary>
        public IDictionary<string, object> Parameters { get { return parameters; } }
    }

    public class AudioClip : Object { public float length { get; set; } = 1f; }

    public class AudioSource : Behaviour
    {
        bool playing;
        float startedAt;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public float time { get { return playing ? Time.unscaledTime - startedAt : 0f; } set { } }
        public bool isPlaying
        {
            get { return playing && isActiveAndEnabled && (loop || clip == null || Time.unscaledTime - startedAt < clip.length); }
        }
        public void Play() { playing = true; startedAt = Time.unscaledTime; }
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); }
        public void Stop() { playing = false; }
        /// <summary>
        /// Pause makes time read 0 and UnPause keeps the first start time, so playback does not
        /// resume from where it paused, unlike Unity.
        /// </summary>
        public void Pause() { playing = false; }
        public void UnPause() { playing = true; }
        /// <summary>
        /// Plays nothing and creates no object; PlayOneShot also leaves isPlaying unchanged, where
        /// Unity plays the clip on this source.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume) { }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        internal override void EngineEnable() { if (playOnAwake && clip != null) Play(); }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public class ParticleSystem : Component
    {
        bool playing;
        float playedAt = -1f, stoppedAt = -1f;
        public bool playOnAwake { get; set; } = true;
        public bool loop { get; set; } = true;
        public float duration { get; set; } = 5f;
        public float startLifetime { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;
        public Color startColor { get; set; } = Color.white;
        public float emissionRate { get; set; } = 10f;
        public bool isPlaying { get { return playing && (loop || Time.time - playedAt < duration); } }
        public bool isStopped { get { return !IsAlive(false); } }
        public bool isPaused { get; private set; }
        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            playing = true; isPaused = false; playedAt = Time.time; stoppedAt = -1f;
            if (withChildren) foreach (var p in Sub()) p.Play(false);
        }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren)
        {
            if (playing) stoppedAt = Time.time;
            playing = false;
            if (withChildren) foreach (var p in Sub()) p.Stop(false);
        }
        public void Pause() { playing = false; isPaused = true; }
        public void Clear() { Clear(true); }
        /// <summary>
        /// Only forgets the stop time, so its own IsAlive turns false unless playing; children are
        /// never cleared, even when withChildren is true, unlike Unity.
        /// </summary>
        public void Clear(bool withChildren) { stoppedAt = -1f; }
        public void Emit(int count) { if (!playing) stoppedAt = Time.time; }
        IEnumerable<ParticleSystem> Sub() { return GetComponentsInChildren<ParticleSystem>().Where(p => p != this); }
        // Alive while emitting, and for one particle lifetime after emitting ends.
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren)
        {
            bool self;
            if (playing) self = loop || Time.time - playedAt < duration + startLifetime;
            else self = stoppedAt >= 0 && Time.time - stoppedAt < startLifetime;
            return self || withChildren && Sub().Any(p => p.IsAlive(false));
        }
        internal override void EngineEnable() { if (playOnAwake) Play(false); }
    }

    public class Texture : Object { public int width { get; set; } public int height { get; set; } }
    public class Texture2D : Texture { public Texture2D(int w, int h) { width = w; height = h; } }
    public class Mesh : Object { }
    /// <summary>
    /// Any name gives a new shader, never null; Unity returns null for a shader it cannot find.
    /// </summary>
    public class Shader : Object { public static Shader Find(string n) { return new Shader { name = n }; } }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material() { }
        /// <summary>
        /// Copies only color, mainTexture and name; the shader and other named colors stay unset,
        /// unlike Unity's copy of the whole material.
        /// </summary>
        public Material(Material source) { if (source != null) { color = source.color; mainTexture = source.mainTexture; name = source.name; } }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public Shader shader { get; set; }
        public void SetColor(string n, Color c) { if (n == "_Color") color = c; else colors[n] = c; }
        public Color GetColor(string n) { Color c; return n == "_Color" ? color : colors.TryGetValue(n, out c) ? c : Color.white; }
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        Material mat;
        Material[] mats;
        public bool enabled { get; set; } = true;
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public Material sharedMaterial { get; set; }
        public Material material
        {
            get { if (mat == null) mat = new Material(sharedMaterial) { name = (sharedMaterial != null ? sharedMaterial.name : "Default") + " (Instance)" }; return mat; }
            set { mat = value; sharedMaterial = value; }
        }
        public Material[] sharedMaterials { get { return mats ?? new[] { sharedMaterial }; } set { mats = value; } }
        public Material[] materials
        {
            get { if (mats == null) mats = new[] { material }; return mats; }
            set { mats = value; }
        }
        internal override void OnCloned() { mat = mat == null ? null : new Material(mat); mats = mats == null ? null : mats.Select(m => new Material(m)).ToArray(); }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh { get; set; } }
    public class SpriteRenderer : Renderer { public Sprite sprite { get; set; } public Color color { get; set; } = Color.white; }
    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public bool emitting { get; set; } = true;
        public void Clear() { }
    }
    public class LineRenderer : Renderer
    {
        public int positionCount { get; set; }
        public void SetPosition(int i, Vector3 p) { }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get { return new Vector2(lpos.x, lpos.y); } set { lpos = new Vector3(value.x, value.y, lpos.z); } }
        public Vector3 anchoredPosition3D { get { return lpos; } set { lpos = value; } }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }
        /// <summary>
        /// Built from sizeDelta and pivot alone, ignoring stretched anchors and the parent's size,
        /// which Unity's rect takes into account.
        /// </summary>
        public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }
    public class Canvas : Behaviour { public int sortingOrder { get; set; } }
    public class Light : Behaviour { public float intensity { get; set; } = 1f; public Color color { get; set; } = Color.white; }
}

namespace UnityEngine.AI
{
    public enum ObstacleAvoidanceType { NoObstacleAvoidance, LowQualityObstacleAvoidance, MedQualityObstacleAvoidance, GoodQualityObstacleAvoidance, HighQualityObstacleAvoidance }

    public class NavMeshAgent : Behaviour
    {
        Vector3 dest;
        bool hasDest;
        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float baseOffset { get; set; }
        public bool autoBraking { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public bool updatePosition { get; set; } = true;
        public bool isStopped { get; set; }
        public int areaMask { get; set; } = -1;
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; }
        public Vector3 velocity { get; set; }
        /// <summary>
        /// There is no NavMesh: any active, enabled agent counts as on one and paths are never
        /// pending.
        /// </summary>
        public bool isOnNavMesh { get { return isActiveAndEnabled; } }
        public bool hasPath { get { return hasDest; } }
        public bool pathPending { get { return false; } }
        public Vector3 nextPosition { get { return transform.position; } set { } }
        public Vector3 destination { get { return hasDest ? dest : transform.position; } set { SetDestination(value); } }
        public float remainingDistance { get { return hasDest ? Vector3.Distance(transform.position, dest) : 0f; } }
        public bool SetDestination(Vector3 target)
        {
            if (!isActiveAndEnabled) { Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh."); return false; }
            dest = target; hasDest = true; return true;
        }
        public void Stop() { isStopped = true; velocity = Vector3.zero; }
        public void Resume() { isStopped = false; }
        public void ResetPath() { hasDest = false; velocity = Vector3.zero; }
        public bool Warp(Vector3 p) { transform.position = p; hasDest = false; return true; }

        internal void Move(float dt)
        {
            if (!hasDest || isStopped || dt <= 0) { velocity = Vector3.zero; return; }
            Vector3 to = dest - transform.position;
            float left = to.magnitude;
            if (left <= Mathf.Max(stoppingDistance, 0.01f)) { velocity = Vector3.zero; return; }
            float stepLen = Mathf.Min(speed * dt, left - (autoBraking ? Mathf.Min(stoppingDistance, left) : 0));
            Vector3 dir = to / left;
            // Moves in a straight line at full speed from the first frame, with no acceleration,
            // pathing or obstacle avoidance as in Unity.
            velocity = dir * speed;
            // The last step lands on the destination itself, so remainingDistance reads 0 there.
            if (updatePosition) transform.position = stepLen >= left - 0.01f && stoppingDistance <= 0 ? dest : transform.position + dir * stepLen;
            Vector3 flat = new Vector3(dir.x, 0, dir.z);
            if (updateRotation && flat.sqrMagnitude > 1e-6f)
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), angularSpeed * dt);
        }
    }
}

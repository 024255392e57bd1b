// Stand-in for the Unity engine: animation, audio, physics and navigation as plain state-holding components.
// An Animation knows its clips and what plays (clips end by time as the player loop runs); an AudioSource
// knows its clip and whether it plays (no sound); colliders are boxes that Physics.Raycast hits; there is no
// nav mesh: the whole ground is walkable and a NavMeshAgent walks straight toward its destination.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }
    public enum ObstacleAvoidanceType { NoObstacleAvoidance = 0, LowQualityObstacleAvoidance = 1, HighQualityObstacleAvoidance = 4 }
    public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }

    public class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
        public float frameRate { get; set; } = 30f;
    }

    [Serializable]
    public class AnimationState
    {
        internal float startTime;
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public float weight { get; set; }
        public bool enabled { get; set; }
        public float length { get { return clip.length; } }
        public float time { get { return (Time.time - startTime) * speed; } set { startTime = Time.time - (speed != 0f ? value / speed : 0f); } }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
        public int layer { get; set; }
    }

    /// <summary>Clips by name and the one that plays. Stand-in-only: <c>clipList</c> ("idle:1.5 run:0.8", names
    /// with lengths in seconds) declares the clips in a view.</summary>
    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        AnimationState playing;

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public AnimationCullingType cullingType { get; set; }

        public string clipList
        {
            get { return string.Join(" ", states.ConvertAll(s => s.name + ":" + s.clip.length.ToString(CultureInfo.InvariantCulture))); }
            set
            {
                foreach (string item in (value ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] p = item.Split(':');
                    float len = p.Length > 1 ? float.Parse(p[1], CultureInfo.InvariantCulture) : 1f;
                    AddClip(new AnimationClip { name = p[0], length = len }, p[0]);
                }
            }
        }

        public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
        public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
        public int GetClipCount() { return states.Count; }
        public AnimationClip GetClip(string name) { return this[name]?.clip; }
        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            states.Add(new AnimationState { clip = clip, name = newName, wrapMode = clip.wrapMode });
            if (this.clip == null) this.clip = clip;
        }
        public void RemoveClip(string name) { states.RemoveAll(s => s.name == name); }

        public bool isPlaying { get { return Current() != null; } }
        public bool IsPlaying(string name) { AnimationState s = Current(); return s != null && s.name == name; }

        AnimationState Current()
        {
            if (playing == null) return null;
            bool loops = playing.wrapMode == WrapMode.Loop || playing.wrapMode == WrapMode.PingPong || playing.wrapMode == WrapMode.ClampForever;
            if (!loops && playing.time >= playing.length) { playing.enabled = false; playing = null; }
            return playing;
        }

        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string name)
        {
            AnimationState s = this[name];
            if (s == null) return false;
            if (playing != null) playing.enabled = false;
            playing = s;
            s.enabled = true;
            s.weight = 1f;
            s.time = 0f;
            return true;
        }
        /// <summary>
        /// Both CrossFade overloads switch to the named clip at once through Play, with no blend,
        /// so fadeLength is ignored; Unity fades the other clips out over fadeLength, which
        /// defaults to 0.3 seconds.
        /// </summary>
        public void CrossFade(string name) { Play(name); }
        public void CrossFade(string name, float fadeLength) { Play(name); }
        public void Stop() { if (playing != null) playing.enabled = false; playing = null; }
        public void Stop(string name) { if (playing != null && playing.name == name) Stop(); }
        /// <summary>
        /// Does nothing here, while Unity applies the current state of every enabled animation
        /// state to the object right away.
        /// </summary>
        public void Sample() { }
        public void Rewind() { if (playing != null) playing.time = 0f; }
    }

    /// <summary>Holds the state it was last told to play.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed { get; set; } = 1f;
        public string playingState { get; private set; }
        /// <summary>
        /// The Play and CrossFade overloads only record the state name and ignore layer,
        /// normalizedTime and transitionDuration. The speed and the parameters run no state
        /// machine, and a trigger set by SetTrigger stays true, while Unity's Animator resets a
        /// trigger once a transition uses it.
        /// </summary>
        public void Play(string stateName) { playingState = stateName; }
        public void Play(string stateName, int layer) { playingState = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { playingState = stateName; }
        public void CrossFade(string stateName, float transitionDuration) { playingState = stateName; }
        public void CrossFade(string stateName, float transitionDuration, int layer) { playingState = stateName; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetTrigger(string name) { parameters[name] = true; }
    }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0f; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    /// <summary>A curve through its keys (Hermite segments with the keys' tangents).</summary>
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
        public int length { get { return keys.Length; } }
        public WrapMode preWrapMode { get; set; }
        public WrapMode postWrapMode { get; set; }
        /// <summary>
        /// Evaluate ignores preWrapMode and postWrapMode and holds the first or last key's value
        /// outside the keys. Unity applies the wrap modes there, so under Loop, t = 1.5 on a curve
        /// with keys at 0 and 1 reads the value at 0.5 in Unity but the last key's value here.
        /// </summary>
        public float Evaluate(float t)
        {
            if (keys.Length == 0) return 0f;
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                Keyframe a = keys[i - 1], b = keys[i];
                if (t > b.time) continue;
                float dt = b.time - a.time;
                if (dt <= 0f) return b.value;
                float s = (t - a.time) / dt, s2 = s * s, s3 = s2 * s;
                return (2f * s3 - 3f * s2 + 1f) * a.value + (s3 - 2f * s2 + s) * dt * a.outTangent
                     + (-2f * s3 + 3f * s2) * b.value + (s3 - s2) * dt * b.inTangent;
            }
            return keys[keys.Length - 1].value;
        }
        /// <summary>
        /// Adds the key even when a key already sits at that time, which leaves two keys with the
        /// same time; Unity adds nothing in that case and returns -1.
        /// </summary>
        public int AddKey(float time, float value)
        {
            List<Keyframe> list = new List<Keyframe>(keys) { new Keyframe(time, value) };
            list.Sort((x, y) => x.time.CompareTo(y.time));
            keys = list.ToArray();
            return list.FindIndex(k => k.time == time);
        }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float tan = timeEnd != timeStart ? (valueEnd - valueStart) / (timeEnd - timeStart) : 0f;
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tan), new Keyframe(timeEnd, valueEnd, tan, 0f));
        }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        }
    }

    /// <summary>Knows its clip and whether it plays (a one-shot clip ends after its length); no sound is made.</summary>
    public class AudioSource : Behaviour
    {
        float startTime = -1f;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public float pan { get; set; }
        public float panLevel { get; set; } = 1f;
        public float spatialBlend { get; set; }
        public float spread { get; set; }
        public float dopplerLevel { get; set; } = 1f;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public int priority { get; set; } = 128;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool ignoreListenerVolume { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }
        public float time { get { return startTime < 0f ? 0f : Time.time - startTime; } set { startTime = Time.time - value; } }
        public bool isPlaying
        {
            get
            {
                if (startTime < 0f || clip == null) return false;
                if (!loop && Time.time - startTime >= clip.length / Math.Max(0.01f, Math.Abs(pitch))) startTime = -1f;
                return startTime >= 0f;
            }
        }
        public void Play() { startTime = Time.time; }
        /// <summary>
        /// The delay is ignored and the clip starts at once; Unity waits that many samples before
        /// it plays the clip.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void Stop() { startTime = -1f; }
        /// <summary>
        /// Pause acts like Stop and drops the position, so a later Play starts over; Unity keeps
        /// the position so that UnPause or Play continues from it.
        /// </summary>
        public void Pause() { startTime = -1f; }
        /// <summary>
        /// PlayOneShot and PlayClipAtPoint do nothing here and do not change isPlaying. Unity plays
        /// the clip, and PlayClipAtPoint creates a temporary object with its own AudioSource.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        /// <summary>Box in world space (axis-aligned; rotation is ignored).</summary>
        internal virtual Bounds WorldBounds { get { return new Bounds(transform.position, Vector3.zero); } }
        /// <summary>
        /// Only BoxCollider overrides the box, so any other collider is a zero-size box at its
        /// transform position, both here and for Raycast; Unity gives the world box around the
        /// collider's actual shape.
        /// </summary>
        public Bounds bounds { get { return WorldBounds; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;
        internal override Bounds WorldBounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
            }
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public float mass { get; set; } = 1f;
        public Vector3 velocity { get; set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Transform transform { get { return collider?.transform; } }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        public const int DefaultRaycastLayers = -5;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return Raycast(new Ray(origin, direction), out _, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return Raycast(new Ray(origin, direction), out _, maxDistance, layerMask); }
        /// <summary>Nearest hit among the enabled colliders of active objects on the mask's layers.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            bool any = false;
            foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
            {
                Collider c = (Collider)o;
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (Hit(ray, c.WorldBounds, out float d) && d <= best)
                {
                    best = d;
                    any = true;
                    // The normal is left at Vector3.zero, while Unity fills in the surface normal
                    // at the hit point.
                    hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(d), distance = d };
                }
            }
            return any;
        }

        static bool Hit(Ray ray, Bounds b, out float distance)
        {
            float tmin = 0f, tmax = float.PositiveInfinity;
            Vector3 o = ray.origin, d = ray.direction, mn = b.min, mx = b.max;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < mn[i] || o[i] > mx[i]) { distance = 0f; return false; }
                    continue;
                }
                float t1 = (mn[i] - o[i]) / d[i], t2 = (mx[i] - o[i]) / d[i];
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                tmin = Math.Max(tmin, t1);
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) { distance = 0f; return false; }
            }
            // A ray that starts inside a box ends with tmin still 0, so the box counts as hit at
            // distance 0; Unity's raycast does not report a collider that contains the ray's
            // origin.
            distance = tmin;
            return true;
        }
    }

    // ---- navigation: no nav mesh is baked, so every place is on it and paths are straight lines ----

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
        public bool hit { get; set; }
        public float distance { get; set; }
    }

    public static class NavMesh
    {
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            // maxDistance and areaMask are ignored, and the sample always succeeds at the source
            // position itself.
            hit = new NavMeshHit { position = sourcePosition, hit = true, distance = 0f };
            return true;
        }
        public static bool CalculatePath(Vector3 source, Vector3 target, int areaMask, NavMeshPath path)
        {
            path.corners = new[] { source, target };
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }
    }

    public class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];
        public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
        public void ClearCorners() { corners = new Vector3[0]; status = NavMeshPathStatus.PathInvalid; }
    }

    /// <summary>Walks straight toward its destination at its speed each frame (player loop), while enabled.</summary>
    public class NavMeshAgent : Behaviour
    {
        static readonly List<NavMeshAgent> agents = new List<NavMeshAgent>();
        Vector3 target;
        bool moving;

        public NavMeshAgent() { agents.Add(this); }

        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public float baseOffset { get; set; }
        public bool autoTraverseOffMeshLink { get; set; } = true;
        public bool autoRepath { get; set; } = true;
        public bool updatePosition { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        public int avoidancePriority { get; set; } = 50;
        public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }
        public bool hasPath { get { return moving; } }
        public bool pathPending { get { return false; } }
        public Vector3 destination { get { return target; } set { SetDestination(value); } }
        public float remainingDistance { get { return moving ? Vector3.Distance(transform.position, target) : 0f; } }
        public Vector3 velocity { get; set; }
        public Vector3 nextPosition { get { return transform.position; } set { transform.position = value; } }

        public bool SetDestination(Vector3 target) { this.target = target; moving = true; return true; }
        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path) { return NavMesh.CalculatePath(transform.position, targetPosition, -1, path); }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; moving = false; return true; }
        public void Move(Vector3 offset) { transform.position += offset; }
        public void Stop() { moving = false; velocity = Vector3.zero; }
        public void Stop(bool stopUpdates) { Stop(); }
        public void Resume() { moving = target != transform.position; }
        public void ResetPath() { moving = false; }

        internal static void StepAll()
        {
            agents.RemoveAll(a => !Alive(a));
            foreach (NavMeshAgent a in agents.ToArray()) if (a.isActiveAndEnabled) a.Step();
        }

        void Step()
        {
            if (!moving) return;
            Vector3 pos = transform.position;
            Vector3 next = Vector3.MoveTowards(pos, target, speed * Time.deltaTime);
            velocity = Time.deltaTime > 0f ? (next - pos) / Time.deltaTime : Vector3.zero;
            if (updatePosition) transform.position = next;
            if (updateRotation && (next.x - pos.x) * (next.x - pos.x) + (next.z - pos.z) * (next.z - pos.z) > 1e-8f) transform.rotation = Quaternion.LookRotation(new Vector3(next.x - pos.x, 0f, next.z - pos.z));
            if (Vector3.Distance(next, target) <= Math.Max(stoppingDistance, 1e-4f)) { moving = false; velocity = Vector3.zero; }
        }
    }
}

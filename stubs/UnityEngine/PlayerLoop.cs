// Stand-in for the Unity engine: the player loop (life cycle messages, coroutines, Invoke, end-of-frame
// destruction, scene loads) and Time.
//
// Stand-in-only API (not in Unity), for the start and the tests:
//   PlayerLoopStandIn.RunFrame(float deltaTime)  runs one frame: FixedUpdate steps, Start (first frame of a
//       behaviour), Update, coroutines and Invoke timers, LateUpdate, end-of-frame coroutines, then
//       destructions and a pending scene load. Time.deltaTime/time/unscaledTime/realtimeSinceStartup/frameCount
//       advance with it.
//   PlayerLoopStandIn.Run(float seconds, float deltaTime = 1/30)  runs frames until that much game time passed.
//   PlayerLoopStandIn.Reset()  destroys every object (DontDestroyOnLoad ones too), drops coroutines and
//       timers, restarts Time, clears PlayerPrefs and the Resources cache: an empty scene for the next test.
//   Scenes: Application.LoadLevel/LoadLevelAdditive/LoadLevelAsync load at the end of the frame (an async one once
//       allowSceneActivation is true). A single load drops every object not kept by DontDestroyOnLoad; then the
//       scene's objects are made from the view "<dataPath>/Scenes/<name>.prefab.txt" if it exists (named as its
//       root, no "(Clone)"), then PlayerLoopStandIn.SceneLoaded (optional callback, scene name) runs so the start
//       can build what a scene holds; then OnLevelWasLoaded(index) is sent (single loads only).
// An exception thrown by a message or coroutine is written to the console (Debug.LogException) and the loop
// goes on, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoopStandIn
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeTimer> invokes = new List<InvokeTimer>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        static float fixedAccumulator;
        internal static readonly List<KeyValuePair<string, bool>> pendingLoads = new List<KeyValuePair<string, bool>>();
        internal static readonly List<AsyncOperation> pendingSceneOps = new List<AsyncOperation>();

        public static Action<string> SceneLoaded;

        class InvokeTimer
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float repeat;
        }

        /// <summary>Runs frames of deltaTime each until the given time has passed (seconds / deltaTime frames, rounded).</summary>
        public static void Run(float seconds, float deltaTime = 1f / 30f)
        {
            int frames = (int)Math.Round(seconds / deltaTime);
            for (int i = 0; i < frames; i++) RunFrame(deltaTime);
        }

        /// <summary>Runs one frame of the given length (seconds, unscaled).</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.unscaledDeltaTime = deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.unscaledTime += deltaTime;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            Input.NextFrame();

            MonoBehaviour[] live = behaviours.ToArray();
            foreach (MonoBehaviour mb in live)
                if (Runs(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }

            fixedAccumulator += Time.deltaTime;
            while (Time.fixedDeltaTime > 0f && fixedAccumulator >= Time.fixedDeltaTime)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                foreach (MonoBehaviour mb in live) if (Runs(mb) && mb.started) Call(mb, "FixedUpdate");
            }
            foreach (MonoBehaviour mb in live) if (Runs(mb) && mb.started) Call(mb, "Update");
            NavMeshAgent.StepAll();

            RunInvokes();
            StepCoroutines(false);

            foreach (MonoBehaviour mb in live) if (Runs(mb) && mb.started) Call(mb, "LateUpdate");
            StepCoroutines(true);

            DoDestroys();
            foreach (KeyValuePair<string, bool> load in pendingLoads.ToArray())
            {
                pendingLoads.Remove(load);
                LoadSceneNow(load.Key, load.Value);
            }
            foreach (AsyncOperation op in pendingSceneOps.ToArray())
                if (op.allowSceneActivation)
                {
                    pendingSceneOps.Remove(op);
                    LoadSceneNow(op.sceneName, false);
                    op.Finish();
                }
        }

        /// <summary>An empty scene: destroys every object, drops coroutines, timers, prefs and cached resources.</summary>
        public static void Reset()
        {
            foreach (GameObject root in GameObject.roots.ToArray()) root.DestroyNow();
            GameObject.roots.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroy.Clear();
            pendingSceneOps.Clear();
            pendingLoads.Clear();
            fixedAccumulator = 0f;
            Time.time = Time.unscaledTime = Time.deltaTime = Time.unscaledDeltaTime = 0f;
            Time.timeScale = 1f;
            Time.frameCount = 0;
            PlayerPrefs.DeleteAll();
            Resources.cache.Clear();
            Application.loadedLevelName = "";
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.owner != null && mb.owner.activeInHierarchy;
        }

        // ---- life cycle ----

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb) Activate(mb);
        }

        static void Activate(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                behaviours.Add(mb);
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.enableSent && Runs(mb))
            {
                mb.enableSent = true;
                Call(mb, "OnEnable");
            }
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            List<GameObject> tree = new List<GameObject>();
            go.AddTree(tree);
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                    if (nowActive)
                    {
                        if (g.activeInHierarchy) Activate(mb);
                    }
                    else if (mb.enableSent)
                    {
                        mb.enableSent = false;
                        Call(mb, "OnDisable");
                        StopCoroutines(mb, x => true);
                    }
                }
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (mb.owner == null || !mb.owner.activeInHierarchy || !mb.awoken) return;
            if (mb.enabled && !mb.enableSent) { mb.enableSent = true; Call(mb, "OnEnable"); }
            else if (!mb.enabled && mb.enableSent) { mb.enableSent = false; Call(mb, "OnDisable"); }
        }

        internal static void Destroyed(MonoBehaviour mb)
        {
            if (mb.enableSent) { mb.enableSent = false; Call(mb, "OnDisable"); }
            if (mb.awoken) Call(mb, "OnDestroy");
            behaviours.Remove(mb);
            StopCoroutines(mb, x => true);
            invokes.RemoveAll(i => i.target == mb);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void DoDestroys()
        {
            foreach (KeyValuePair<Object, float> p in pendingDestroy.ToArray())
            {
                if (p.Value > Time.time + 1e-6f) continue;
                pendingDestroy.Remove(p);
                if (Object.Alive(p.Key)) p.Key.DestroyNow();
            }
        }

        // ---- scenes ----

        /// <summary>A scene load at the end of the frame: a single load drops the objects not kept by
        /// DontDestroyOnLoad; the scene's objects come from "&lt;dataPath&gt;/Scenes/&lt;name&gt;.prefab.txt" (a view,
        /// made live under its own name) if there is one, then from the SceneLoaded callback.</summary>
        static void LoadSceneNow(string scene, bool additive)
        {
            if (!additive)
            {
                foreach (GameObject root in GameObject.roots.ToArray())
                    if (!root.keptOnLoad) root.DestroyNow();
                Application.loadedLevelName = scene;
                Application.loadedLevel = Application.LevelIndex(scene);
            }
            string view = System.IO.Path.Combine(Application.dataPath, "Scenes", scene + ".prefab.txt");
            if (System.IO.File.Exists(view))
            {
                // A scene's objects wake under their own names, not as clones.
                GameObject template = ViewLoader.Load(view);
                bool active = template.activeSelf;
                template.SetActive(false);
                GameObject copy = Cloner.CloneTree(template, null, null);
                copy.name = template.name;
                copy.SetActive(active);
                template.DestroyNow();
            }
            SceneLoaded?.Invoke(scene);
            if (additive) return;
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Runs(mb)) CallMessage(mb, "OnLevelWasLoaded", Application.loadedLevel);
        }

        // ---- messages by reflection ----

        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + "::" + name + "/" + argCount;
            if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == argCount || (argCount == 1 && n == 0)) { found = m; break; }
                }
                if (found != null) break;
            }
            methodCache[key] = found;
            return found;
        }

        static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            if (m == null) return;
            object result = Invoke(mb, m, null);
            // Start (and other messages) may be coroutines.
            if (result is IEnumerator routine) StartCoroutine(mb, routine);
        }

        /// <summary>Calls a message with one optional argument; true when the receiver has the method.</summary>
        internal static bool CallMessage(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 1);
            if (m == null) return false;
            object result = Invoke(mb, m, m.GetParameters().Length == 0 ? null : new[] { arg });
            if (result is IEnumerator routine) StartCoroutine(mb, routine);
            return true;
        }

        internal static object InvokeByName(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, arg == null ? 0 : 1) ?? FindMethod(mb.GetType(), name, 1);
            if (m == null) return null;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
            return Invoke(mb, m, args);
        }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        // ---- Invoke / InvokeRepeating ----

        internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float repeat)
        {
            invokes.Add(new InvokeTimer { target = mb, method = method, due = Time.time + delay, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            invokes.RemoveAll(i => i.target == mb && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour mb, string method)
        {
            return invokes.Exists(i => i.target == mb && (method == null || i.method == method));
        }
        static void RunInvokes()
        {
            foreach (InvokeTimer i in invokes.ToArray())
            {
                if (i.due > Time.time + 1e-6f || !invokes.Contains(i)) continue;
                if (i.repeat > 0f) i.due += i.repeat;
                else invokes.Remove(i);
                if (!i.target.destroyed && i.target.owner != null && i.target.owner.activeInHierarchy)
                    InvokeByName(i.target, i.method, null);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName = null)
        {
            if (routine == null) return null;
            Coroutine co = new Coroutine { Owner = mb, Root = routine, MethodName = methodName };
            co.Stack.Push(routine);
            if (mb.owner == null || !mb.owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                co.Done = true;
                return co;
            }
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.Owner == mb && which(c)) { c.Done = true; coroutines.Remove(c); }
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.Done || co.StartedFrame == Time.frameCount && !endOfFrame) continue;
                if (endOfFrame != (co.Waiting is WaitForEndOfFrame)) continue;
                if (!Ready(co.Waiting)) continue;
                Step(co);
            }
        }

        static bool Ready(object waiting)
        {
            switch (waiting)
            {
                case null: return true;
                case WaitForSeconds w: return Time.time + 1e-6f >= w.until;
                case Coroutine c: return c.Done;
                case WWW www: return www.isDone;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        /// <summary>Runs the coroutine until its next yield; nested enumerators run at once, as the engine does.</summary>
        static void Step(Coroutine co)
        {
            co.StartedFrame = Time.frameCount;
            while (co.Stack.Count > 0)
            {
                if (co.Done) return;
                IEnumerator top = co.Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                    co.Stack.Clear();
                }
                if (co.Done) return;
                if (!more)
                {
                    if (co.Stack.Count > 0) co.Stack.Pop();
                    co.Waiting = null;
                    if (co.Stack.Count == 0) break;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.Stack.Push(nested); continue; }
                if (y is WaitForSeconds w) w.until = Time.time + w.seconds;
                co.Waiting = y;
                return;
            }
            co.Done = true;
            coroutines.Remove(co);
        }
    }

    public class YieldInstruction { }

    /// <summary>A running coroutine; also what a coroutine yields to wait for another one.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Root;
        internal string MethodName;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal object Waiting;
        internal bool Done;
        internal int StartedFrame;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal float until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A scene load started by Application.LoadLevelAsync (progress stops at 0.9 while activation is held).</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        bool done;
        public bool isDone { get { return done; } }
        public float progress { get { return done ? 1f : 0.9f; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
        internal void Finish() { done = true; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }
}

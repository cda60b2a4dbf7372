// Stand-in for the Unity engine: the frame loop, coroutines, Time, Random and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;          // what the routine last yielded
        internal double resumeAt;      // for WaitForSeconds
        internal int yieldedFrame;     // frame of the last step: resumes in a later frame only
        internal bool finished;        // ran to its end, or was stopped
        internal bool running;         // inside a step (guards re-entry)
    }

    /// Runs each frame: time, Start, Update, coroutines, OnGUI, then delayed Destroy. Everything is deterministic (30 frames per game second).
    public static class EngineLoop
    {
        public const int FramesPerSecond = 30;
        public static int frameCount;

        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(double due, Object obj)> pendingDestroys = new List<(double, Object)>();

        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

        public static void RunFrame()
        {
            // 1. time
            frameCount++;
            Time.now = (double)frameCount / FramesPerSecond;

            // 2. Start
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
            {
                if (b.started || !IsLive(b) || !b.enabled) continue;
                b.started = true;
                // The returned value is dropped, so a Start written as a generator never runs its
                // body here; Unity runs such a Start as a coroutine.
                Call(b, "Start");
            }

            // 3. Update
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                if (b.started && IsLive(b) && b.enabled) Call(b, "Update");

            // 4. coroutines
            SweepCoroutines();
            foreach (var c in coroutines.ToArray())
            {
                if (c.finished || c.running || c.yieldedFrame >= frameCount) continue;
                bool ready = c.wait switch
                {
                    WaitForSeconds _ => Time.now >= c.resumeAt - 1e-6,
                    Coroutine other => other.finished,
                    _ => true,
                };
                if (ready) Step(c);
            }
            coroutines.RemoveAll(c => c.finished);

            // 5. OnGUI
            GUI.drawn = new List<GUI.Drawn>();
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
            {
                if (!b.started || !IsLive(b) || !b.enabled || Method(b.GetType(), "OnGUI") == null) continue;
                GUI.BeginOnGUI();
                // Called once a frame here; Unity calls OnGUI several times a frame, once for each
                // GUI event such as layout, repaint and input.
                Call(b, "OnGUI");
                GUI.EndOnGUI(LogException);
            }
            GUI.drawnLastFrame = GUI.drawn;
            GUI.pendingClick = null;

            // 6. delayed Destroy
            var due = pendingDestroys.Where(p => Time.now >= p.due - 1e-6).ToList();
            foreach (var p in due) pendingDestroys.Remove(p);
            foreach (var p in due) Object.DestroyNow(p.obj);
            components.RemoveAll(c => c.destroyed);
        }

        /// Forgets every object, coroutine and PlayerPrefs value in memory; time back to 0.
        public static void Reset()
        {
            foreach (var go in gameObjects) go.destroyed = true;
            foreach (var c in components) c.destroyed = true;
            foreach (var c in coroutines) c.finished = true;
            gameObjects.Clear();
            components.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            frameCount = 0;
            Time.now = 0;
            Time.timeScale = 1f;
            Random.Reset();
            PlayerPrefs.Forget();
            Input.Reset();
            GUI.ResetState();
            iPhoneKeyboard.lastOpened = null;
        }

        static bool IsLive(Component c) => c && c.gameObject != null && c.gameObject.activeInHierarchy;

        static MethodInfo Method(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out var m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                    null, Type.EmptyTypes, null);
            return methodCache[(type, name)] = m;
        }

        /// Calls a message method if present; like Unity, an exception is logged and the frame goes on.
        static object Call(Component c, string name)
        {
            var m = Method(c.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(c, null); }
            catch (TargetInvocationException e) { LogException(e.InnerException ?? e); return null; }
        }

        internal static void CallAwake(Component c) => Call(c, "Awake");

        static void LogException(Exception e) => Console.Error.WriteLine("[engine] exception: " + e);

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!IsLive(owner))
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner?.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        /// Runs the coroutine to its next yield and records what it waits for.
        static void Step(Coroutine c)
        {
            c.running = true;
            try
            {
                while (!c.finished)
                {
                    if (c.stack.Count == 0) { c.finished = true; break; }
                    var e = c.stack.Peek();
                    bool more;
                    try { more = e.MoveNext(); }
                    catch (Exception ex) { LogException(ex); c.finished = true; break; }
                    if (!more) { c.stack.Pop(); continue; }
                    object cur = e.Current;
                    if (cur is IEnumerator sub) { c.stack.Push(sub); continue; }
                    c.wait = cur;
                    c.yieldedFrame = frameCount;
                    if (cur is WaitForSeconds w) c.resumeAt = Time.now + w.seconds;
                    break;
                }
            }
            finally { c.running = false; }
            if (c.finished)
                // Unity resumes a routine waiting on this one as soon as it ends.
                foreach (var waiter in coroutines.ToArray())
                    if (!waiter.finished && !waiter.running && ReferenceEquals(waiter.wait, c)) Step(waiter);
        }

        /// Stops the coroutines of behaviours that were destroyed or whose GameObject is inactive.
        internal static void SweepCoroutines()
        {
            foreach (var c in coroutines)
                if (!c.finished && !IsLive(c.owner)) c.finished = true;
        }
    }

    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        /// <summary>
        /// Fixed at 1/30 s whatever timeScale is; Unity's deltaTime is the measured frame gap
        /// multiplied by timeScale.
        /// </summary>
        public static float deltaTime => 1f / EngineLoop.FramesPerSecond;
        /// <summary>
        /// The frame clock here, so it advances 1/30 s a frame; in Unity it is real elapsed time
        /// since startup, unaffected by timeScale.
        /// </summary>
        public static float realtimeSinceStartup => (float)now;
        /// Kept but ignored: the clock always advances 1/30 s a frame.
        public static float timeScale = 1f;
    }

    public static class Random
    {
        const int Seed = 12345;
        /// <summary>
        /// A fixed seed, restored by EngineLoop.Reset, so every run draws the same numbers; Unity
        /// seeds its generator differently each run.
        /// </summary>
        static System.Random rng = new System.Random(Seed);
        internal static void Reset() => rng = new System.Random(Seed);

        /// max excluded; returns min when max <= min.
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}

// Stand-in for the Unity engine's player loop (UnityEngine): EngineHost is the host's (example, tests)
// handle on the frame loop. Each Step advances Time, runs pending scene loads, Start, FixedUpdate and
// the 2D physics step, Update, coroutines, Invoke timers, LateUpdate, end-of-frame coroutines, then the
// pending Destroy calls. Engine messages are found by name on each MonoBehaviour, any access level.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Has no Unity counterpart: Unity runs its own player loop, while here frames advance only
    /// when the host calls Step, Run or RunSeconds, and a Step called from inside a frame throws
    /// InvalidOperationException.
    /// </summary>
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        internal static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<InvokeTimer> invokes = new List<InvokeTimer>();
        static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int deferDepth;
        static bool inEndOfFrame;
        static double fixedAccumulator;

        internal static bool InStep { get; private set; }

        sealed class InvokeTimer
        {
            public MonoBehaviour owner;
            public string name;
            public double due;
            public float rate;
            public bool cancelled;
        }

        // Destroys every object (running OnDisable/OnDestroy), drops timers, coroutines and
        // loaded resources, resets Time and the scene state. PlayerPrefs are kept.
        public static void Reset()
        {
            deferDepth = 0;
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parentField is null) DestroyNow(go);
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            colliders.Clear();
            bodies.Clear();
            routines.Clear();
            invokes.Clear();
            pendingDestroy.Clear();
            Physics2DWorld.contacts.Clear();
            fixedAccumulator = 0;
            Time.ResetClock();
            SceneManager.ResetState();
            Resources.ResetState();
        }

        public static void Run(int frames, float dt = 1f / 60f)
        {
            for (int i = 0; i < frames; i++) Step(dt);
        }

        public static void RunSeconds(float seconds, float dt = 1f / 60f)
        {
            // The frame count is the seconds over dt rounded up, less a small tolerance: 0.5
            // seconds at 0.1 gives 5 frames, and 0.55 gives 6, so at least that much game time
            // passes.
            Run((int)Math.Ceiling(seconds / dt - 1e-4), dt);
        }

        public static void Step(float dt = 1f / 60f)
        {
            if (InStep) throw new InvalidOperationException("EngineHost.Step called inside a frame");
            InStep = true;
            try
            {
                Time.BeginFrame(dt);
                SceneManager.OnFrameStart();
                StartPass();
                float frameDelta = Time.deltaTime;
                fixedAccumulator += frameDelta;
                float fdt = Time.fixedDeltaTime;
                while (fdt > 0f && fixedAccumulator >= fdt - 1e-6)
                {
                    fixedAccumulator -= fdt;
                    Time.deltaTime = fdt;
                    Broadcast("FixedUpdate");
                    Physics2DWorld.Step(fdt);
                    Time.deltaTime = frameDelta;
                }
                StartPass();
                Broadcast("Update");
                RunRoutines(false);
                RunInvokes();
                Broadcast("LateUpdate");
                inEndOfFrame = true;
                RunRoutines(true);
                inEndOfFrame = false;
                // Queued destroys happen here, after the end-of-frame coroutines, so those
                // coroutines still see objects destroyed earlier in the frame; Unity destroys them
                // after Update and before rendering, ahead of WaitForEndOfFrame.
                RunDestroys();
                Compact();
            }
            finally
            {
                InStep = false;
                inEndOfFrame = false;
            }
        }

        // Runs build with Awake/OnEnable held back until it returns, as when a scene is loaded: objects
        // can be made and wired up before their scripts wake.
        public static void Build(Action build)
        {
            deferDepth++;
            try { build(); }
            finally { deferDepth--; }
            if (deferDepth == 0)
                foreach (GameObject go in objects.ToArray())
                    if (!go.destroyed && go.transform.parentField is null) Sync(go);
        }

        // A prefab: a root kept out of the scene, so its scripts never wake; Instantiate makes live copies.
        public static GameObject CreatePrefab(string name) => new GameObject(name) { isAsset = true };

        internal static void Track(GameObject go) => objects.Add(go);

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            else if (c is Collider2D col) colliders.Add(col);
            else if (c is Rigidbody2D rb) bodies.Add(rb);
        }

        // ---- lifecycle ----

        // Brings every script under go in line with its active state: Awake once active, OnEnable /
        // OnDisable as it turns on and off; coroutines stop when the object goes inactive.
        internal static void Sync(GameObject go)
        {
            if (deferDepth > 0 || go.destroyed) return;
            foreach (Component c in go.components.ToArray()) SyncComponent(c);
            foreach (Transform child in go.transform.children.ToArray()) Sync(child.gameObject);
        }

        internal static void SyncComponent(Component c)
        {
            if (deferDepth > 0 || !(c is MonoBehaviour mb) || mb.destroyed) return;
            GameObject go = mb.gameObject;
            if (!mb.awoken && go.activeInHierarchy)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            bool want = !mb.destroyed && mb.awoken && mb.enabled && go.activeInHierarchy;
            if (want && !mb.onEnabled)
            {
                mb.onEnabled = true;
                Call(mb, "OnEnable");
            }
            else if (!want && mb.onEnabled)
            {
                mb.onEnabled = false;
                Call(mb, "OnDisable");
            }
            if (!go.activeInHierarchy) StopRoutines(mb);
        }

        static void StartPass()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.destroyed || mb.started || !mb.onEnabled) continue;
                mb.started = true;
                if (Call(mb, "Start") is IEnumerator e && mb.gameObject.activeInHierarchy) StartRoutine(mb, e);
            }
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.started && mb.onEnabled && FindMethod(mb.GetType(), message) != null)
                    Call(mb, message);
        }

        // The most derived method with that name taking at most one argument, any access level.
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; found == null && t != null && t != typeof(object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(flags))
                    if (m.Name == name && !m.ContainsGenericParameters && m.GetParameters().Length <= 1) { found = m; break; }
            methods[(type, name)] = found;
            return found;
        }

        // Calls a message; an exception is logged (as the engine does) and the frame goes on.
        internal static object Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        // ---- destroy ----

        internal static void QueueDestroy(Object obj, float t) =>
            pendingDestroy.Add(new KeyValuePair<Object, double>(obj, Time.timeD + Math.Max(0f, t)));

        static void RunDestroys()
        {
            foreach (var p in pendingDestroy.ToArray())
            {
                if (p.Value > Time.timeD) continue;
                pendingDestroy.Remove(p);
                if (!p.Key.destroyed) DestroyNow(p.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                var all = new List<GameObject>();
                Gather(go, all);
                foreach (GameObject g in all)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour mb && mb.onEnabled && !mb.destroyed)
                        {
                            mb.onEnabled = false;
                            Call(mb, "OnDisable");
                        }
                foreach (GameObject g in all)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
                go.transform.AttachRaw(null);
                foreach (GameObject g in all)
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                }
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component comp)
            {
                if (comp is MonoBehaviour mb)
                {
                    if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
                    if (mb.awoken) Call(mb, "OnDestroy");
                }
                comp.gameObject?.components.Remove(comp);
                comp.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void Gather(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform c in go.transform.children) Gather(c.gameObject, all);
        }

        static void Compact()
        {
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(o => o.destroyed);
            colliders.RemoveAll(o => o.destroyed);
            bodies.RemoveAll(o => o.destroyed);
            routines.RemoveAll(c => c.done);
            invokes.RemoveAll(i => i.cancelled);
        }

        // ---- coroutines ----

        internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator routine)
        {
            var c = new Coroutine { owner = mb };
            c.stack.Push(routine);
            routines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopRoutines(MonoBehaviour mb)
        {
            foreach (Coroutine c in routines)
                if (ReferenceEquals(c.owner, mb)) c.done = true;
        }

        // Runs the coroutine to its next wait; a yielded IEnumerator runs nested inside it.
        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                if (c.owner.destroyed) { c.done = true; return; }
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    c.done = true;
                    return;
                }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = top.Current;
                c.waitOn = null;
                c.endOfFrame = false;
                c.resumeAt = double.MinValue;
                c.readyFrame = Time.frame + 1;
                switch (y)
                {
                    case IEnumerator inner:
                        c.stack.Push(inner);
                        continue;
                    case Coroutine other:
                        if (other.done) continue;
                        c.waitOn = other;
                        break;
                    case AsyncOperation op:
                        if (op.isDone) continue;
                        c.waitOn = op;
                        break;
                    case WaitForSeconds w:
                        c.resumeAt = Time.timeD + w.seconds;
                        break;
                    case WaitForEndOfFrame _:
                        c.endOfFrame = true;
                        if (InStep && !inEndOfFrame) c.readyFrame = Time.frame;
                        break;
                }
                return;
            }
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.done || c.endOfFrame != endOfFrame) continue;
                bool ready;
                if (c.waitOn is Coroutine other) ready = other.done;
                else if (c.waitOn is AsyncOperation op) ready = op.isDone;
                else ready = Time.frame >= c.readyFrame && Time.timeD >= c.resumeAt;
                if (ready) Advance(c);
            }
        }

        // ---- Invoke timers ----

        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate) =>
            invokes.Add(new InvokeTimer { owner = mb, name = name, due = Time.timeD + time, rate = rate });

        internal static void CancelInvokes(MonoBehaviour mb, string name = null)
        {
            foreach (InvokeTimer i in invokes)
                if (ReferenceEquals(i.owner, mb) && (name == null || i.name == name)) i.cancelled = true;
        }

        static void RunInvokes()
        {
            // A due timer runs as many times as game time has passed its rate, so it keeps to the clock.
            foreach (InvokeTimer i in invokes.ToArray())
                while (!i.cancelled && i.due <= Time.timeD)
                {
                    if (i.owner.destroyed) { i.cancelled = true; break; }
                    if (i.rate > 0f) i.due += i.rate;
                    else i.cancelled = true;
                    MethodInfo m = FindMethod(i.owner.GetType(), i.name);
                    if (m == null || m.GetParameters().Length != 0)
                    {
                        Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called.");
                        break;
                    }
                    Call(i.owner, i.name);
                }
        }
    }
}

// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement, and UnityEngine's
// AsyncOperation): scenes are not files here; the host registers code that builds each scene's
// objects. Loading drops every object not kept by DontDestroyOnLoad, then runs that code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public partial struct Scene
    {
        internal Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    public static class SceneManager
    {
        sealed class Entry
        {
            public string name;
            public Action build;
        }

        sealed class Pending
        {
            public Entry scene;
            public AsyncOperation op;
        }

        static readonly Dictionary<int, Entry> scenes = new Dictionary<int, Entry>();
        static readonly List<Pending> pending = new List<Pending>();
        static Scene active = new Scene("");

        // Host side: the code that builds scene buildIndex (called with Awake/OnEnable held back until
        // it returns, as the engine wakes a scene's objects after loading them all).
        public static void RegisterScene(int buildIndex, string name, Action build) =>
            scenes[buildIndex] = new Entry { name = name, build = build };

        public static Scene GetActiveScene() => active;

        // Called from the host the scene loads at once; from a script, at the start of the next frame.
        public static void LoadScene(int sceneBuildIndex) => Queue(Lookup(sceneBuildIndex), null);

        // Completes over the next frames: progress climbs to 0.9, then the scene loads and isDone is set.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => QueueAsync(Lookup(sceneBuildIndex));

        static Entry Lookup(int index)
        {
            if (scenes.TryGetValue(index, out Entry e)) return e;
            Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been registered.");
            return null;
        }

        static void Queue(Entry e, AsyncOperation op)
        {
            if (e == null) return;
            if (op == null && !EngineHost.InStep) Load(e);
            else pending.Add(new Pending { scene = e, op = op });
        }

        static AsyncOperation QueueAsync(Entry e)
        {
            if (e == null) return null;
            var op = new AsyncOperation();
            Queue(e, op);
            return op;
        }

        internal static void OnFrameStart()
        {
            foreach (Pending p in pending.ToArray())
            {
                if (p.op != null && p.op.progress < 0.9f)
                {
                    p.op.progress = Math.Min(0.9f, p.op.progress + 0.3f);
                    continue;
                }
                pending.Remove(p);
                Load(p.scene);
                if (p.op != null)
                {
                    p.op.progress = 1f;
                    p.op.isDone = true;
                }
            }
        }

        static void Load(Entry e)
        {
            foreach (GameObject go in EngineHost.objects.ToArray())
                if (!go.destroyed && go.transform.parentField is null && !go.keepOnLoad && !go.isAsset)
                    EngineHost.DestroyNow(go);
            active = new Scene(e.name);
            EngineHost.Build(e.build);
        }

        internal static void ResetState()
        {
            pending.Clear();
            active = new Scene("");
        }
    }
}

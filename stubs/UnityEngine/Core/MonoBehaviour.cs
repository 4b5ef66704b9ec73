// Stand-in for the Unity engine's MonoBehaviour (UnityEngine): the base of the game's scripts, with
// coroutines and Invoke timers run by EngineHost's frame loop. Engine messages (Awake, Start, Update,
// ...) are found by name, as the engine does.
using System;
using System.Collections;

namespace UnityEngine
{
    public partial class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool onEnabled;
        [NonSerialized] internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            if (gameObject is null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineHost.StartRoutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var m = EngineHost.FindMethod(GetType(), methodName);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void StopAllCoroutines() => EngineHost.StopRoutines(this);

        // Calls the method after time seconds of scaled time.
        public void Invoke(string methodName, float time) => EngineHost.AddInvoke(this, methodName, time, -1f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            EngineHost.AddInvoke(this, methodName, time, repeatRate);

        public void CancelInvoke() => EngineHost.CancelInvokes(this);

        public void CancelInvoke(string methodName) => EngineHost.CancelInvokes(this, methodName);
    }

    public partial class YieldInstruction
    {
    }

    // A running coroutine; yielding it waits until it ends.
    public sealed partial class Coroutine : YieldInstruction
    {
        [NonSerialized] internal MonoBehaviour owner;
        [NonSerialized] internal readonly System.Collections.Generic.Stack<IEnumerator> stack = new System.Collections.Generic.Stack<IEnumerator>();
        [NonSerialized] internal bool done;
        [NonSerialized] internal object waitOn;
        [NonSerialized] internal int readyFrame;
        [NonSerialized] internal double resumeAt;
        [NonSerialized] internal bool endOfFrame;
        internal Coroutine() { }
    }

    public sealed partial class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed partial class WaitForEndOfFrame : YieldInstruction
    {
    }
}

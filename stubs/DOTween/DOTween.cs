// Stand-in for DOTween (DG.Tweening): the DOTween class that keeps the live tweens. A hidden
// GameObject made on first use steps them every frame with Time.deltaTime (unscaled time for tweens
// with SetUpdate(true)); a tween whose target was destroyed stops quietly.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenDriver driver;

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            Add(s);
            return s;
        }

        // The live tweens on target, or null when there are none.
        public static List<Tween> TweensByTarget(object target, bool playingOnly = false)
        {
            List<Tween> found = tweens.FindAll(t => t.active && Equals(t.target, target) && (!playingOnly || t.playing));
            return found.Count > 0 ? found : null;
        }

        internal static List<Tween> ByTarget(object target) => tweens.FindAll(t => t.active && Equals(t.target, target));

        internal static void Add(Tween t)
        {
            if (driver == null)
            {
                // A new driver means the old one went with its scene objects: drop their tweens too.
                tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<DOTweenDriver>();
            }
            tweens.Add(t);
        }

        internal static void Remove(Tween t) => tweens.Remove(t);

        internal static void Step(float dt, float unscaledDt)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.active && t.playing) t.Step(t.independentUpdate ? unscaledDt : dt);
            }
            tweens.RemoveAll(t => !t.active);
        }
    }

    internal sealed class DOTweenDriver : MonoBehaviour
    {
        float lastUnscaled;

        void Awake() => lastUnscaled = Time.unscaledTime;

        void Update()
        {
            float unscaledDt = Time.unscaledTime - lastUnscaled;
            lastUnscaled = Time.unscaledTime;
            DOTween.Step(Time.deltaTime, unscaledDt);
        }
    }
}

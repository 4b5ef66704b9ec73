// Stand-in for DOTween (DG.Tweening): Sequence, runs its appended tweens one after another. Its
// loops always restart (the nested tweens go back to their start values).
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed partial class Sequence : Tween
    {
        readonly List<Tween> children = new List<Tween>();

        internal Sequence() { }

        public Sequence Append(Tween t)
        {
            DOTween.Remove(t);
            t.owner = this;
            t.seqStart = duration;
            duration += t.delay + t.duration;
            children.Add(t);
            return this;
        }

        internal override bool TargetGone => children.Exists(c => c.TargetGone);

        internal override void Startup() { }

        internal override void Goto(float time)
        {
            foreach (Tween c in children)
            {
                float local = time - c.seqStart - c.delay;
                if (c.done || local < 0f) continue;
                if (!c.started) { c.started = true; c.Startup(); }
                c.Goto(local < c.duration ? local : c.duration);
                c.onUpdate?.Invoke();
                if (local >= c.duration)
                {
                    c.done = true;
                    c.onComplete?.Invoke();
                }
            }
        }

        internal override void OnLoop()
        {
            for (int i = children.Count - 1; i >= 0; i--)
            {
                children[i].done = false;
                if (children[i].started) children[i].Goto(0f);
            }
        }
    }
}

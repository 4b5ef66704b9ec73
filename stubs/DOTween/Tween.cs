// Stand-in for DOTween (DG.Tweening): Tween, the base of tweens and sequences. A tween moves its
// value linearly (every ease is linear) over its duration, stepped each frame by DOTween's driver.
using System;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast }

    public abstract partial class Tween
    {
        internal object target;
        internal float duration, delay, delayLeft, elapsed, seqStart;
        internal int loops = 1, completedLoops;
        internal LoopType loopType;
        internal bool independentUpdate, started, done, playing = true, active = true;
        internal Sequence owner;
        internal TweenCallback onComplete, onUpdate;

        // Reads the start values (once, when the tween begins after its delay).
        internal abstract void Startup();

        // Sets the value for a time inside the current loop.
        internal abstract void Goto(float time);

        internal virtual void OnLoop() { }

        internal virtual bool TargetGone => target is UnityEngine.Object o && o == null;

        internal void Step(float dt)
        {
            if (TargetGone) { active = false; return; }
            if (delayLeft > 0f)
            {
                delayLeft -= dt;
                if (delayLeft > 0f) return;
                dt = -delayLeft;
                delayLeft = 0f;
            }
            if (!started) { started = true; Startup(); }
            elapsed += dt;
            while (elapsed >= duration)
            {
                if (loops >= 0 && completedLoops + 1 >= loops) { Finish(); return; }
                Goto(duration);
                completedLoops++;
                elapsed = duration > 0f ? elapsed - duration : 0f;
                OnLoop();
                if (duration <= 0f) break;
            }
            Goto(elapsed);
            onUpdate?.Invoke();
        }

        internal void Finish()
        {
            elapsed = duration;
            Goto(duration);
            onUpdate?.Invoke();
            done = true;
            onComplete?.Invoke();
            active = false;
        }
    }

    // A tween of one value: the setup reads the start value and returns the setter for a 0..1 progress.
    public partial class Tweener : Tween
    {
        readonly Func<Action<float>> setup;
        Action<float> apply;

        internal Tweener(object target, float duration, Func<Action<float>> setup)
        {
            this.target = target;
            this.duration = duration;
            this.setup = setup;
        }

        internal override void Startup() => apply = setup();

        internal override void Goto(float time)
        {
            float p = duration > 0f ? Math.Min(1f, time / duration) : 1f;
            if (loopType == LoopType.Yoyo && completedLoops % 2 == 1) p = 1f - p;
            apply(p);
        }
    }
}

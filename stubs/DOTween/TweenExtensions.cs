// Stand-in for DOTween (DG.Tweening): the settings (SetDelay, SetLoops, OnComplete...) and the
// controls (Pause, Play, Complete...) called on tweens.

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            t.delayLeft = delay;
            return t;
        }

        // -1 loops forever.
        public static T SetLoops<T>(this T t, int loops) where T : Tween => t.SetLoops(loops, LoopType.Restart);

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        // true: steps with unscaled time, so the tween runs while Time.timeScale is 0.
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.independentUpdate = isIndependentUpdate;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween
        {
            t.playing = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            t.playing = true;
            return t;
        }

        // Jumps to the end and completes; does nothing on a killed or endlessly looping tween.
        public static void Complete(this Tween t)
        {
            if (!t.active || t.loops < 0) return;
            if (!t.started) { t.started = true; t.Startup(); }
            t.delayLeft = 0f;
            t.completedLoops = t.loops - 1;
            t.Finish();
        }

        // Stops the tween for good (completing it first when complete); the driver drops it.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (complete) t.Complete();
            t.active = false;
        }

        // A killed tween (one that completed is killed too) reports 0, as DOTween does.
        public static float ElapsedPercentage(this Tween t, bool includeLoops = true)
        {
            if (!t.active) return 0f;
            if (t.duration <= 0f) return t.started ? 1f : 0f;
            if (includeLoops && t.loops > 0) return (t.completedLoops * t.duration + t.elapsed) / (t.loops * t.duration);
            return t.elapsed / t.duration;
        }

        public static bool IsPlaying(this Tween t) => t.active && t.playing;

        public static bool IsActive(this Tween t) => t.active;
    }
}

// Stand-in for the Unity engine's Time (UnityEngine): the clock EngineHost advances each frame.
// deltaTime is the frame step times timeScale (fixedDeltaTime inside FixedUpdate).
namespace UnityEngine
{
    public static class Time
    {
        internal static double timeD;
        internal static double unscaledD;
        internal static int frame;

        public static float time => (float)timeD;
        public static float deltaTime { get; internal set; }
        public static float unscaledTime => (float)unscaledD;
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void BeginFrame(float dt)
        {
            frame++;
            unscaledD += dt;
            deltaTime = dt * timeScale;
            timeD += deltaTime;
        }

        internal static void ResetClock()
        {
            timeD = 0;
            unscaledD = 0;
            frame = 0;
            deltaTime = 0f;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}

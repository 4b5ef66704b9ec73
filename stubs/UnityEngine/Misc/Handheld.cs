// Stand-in for the Unity engine's Handheld (UnityEngine): phone vibration, counted instead of felt.
namespace UnityEngine
{
    public static partial class Handheld
    {
        public static int VibrateCount { get; set; }

        public static void Vibrate() { VibrateCount++; }
    }
}

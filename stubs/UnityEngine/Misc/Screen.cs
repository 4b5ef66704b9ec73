// Stand-in for the Unity engine's Screen and Resolution (UnityEngine): a virtual display whose size and
// fullscreen flag change through SetResolution; resolutions is a short fixed list of common sizes.
namespace UnityEngine
{
    public partial struct Resolution
    {
        public int width;
        public int height;
    }

    public static partial class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static float dpi { get; set; } = 96f;
        public static bool fullScreen { get; set; } = true;

        public static Resolution currentResolution => new Resolution { width = width, height = height };

        public static Resolution[] resolutions => new[]
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1366, height = 768 },
            new Resolution { width = 1600, height = 900 },
            new Resolution { width = 1920, height = 1080 },
        };

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }
}

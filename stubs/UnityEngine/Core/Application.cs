// Stand-in for the Unity engine's Application, RuntimePlatform and SystemLanguage (UnityEngine):
// platform and language (settable by the host), data folders under the temp directory, the log
// event, and OpenURL / Quit, which only record the request.
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor, WindowsPlayer, LinuxPlayer, Android, IPhonePlayer }

    public enum SystemLanguage { Chinese, English }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static string _persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-standin", "persistent");
        static string _temporaryCachePath = Path.Combine(Path.GetTempPath(), "unity-standin", "cache");

        public static event LogCallback logMessageReceived;

        public static int targetFrameRate { get; set; } = -1;
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(_persistentDataPath); return _persistentDataPath; }
            set => _persistentDataPath = value;
        }

        public static string temporaryCachePath
        {
            get { Directory.CreateDirectory(_temporaryCachePath); return _temporaryCachePath; }
            set => _temporaryCachePath = value;
        }

        // Host side: the last URL asked for, and whether Quit was called.
        public static string LastOpenedURL { get; set; }
        public static bool QuitRequested { get; set; }

        public static void OpenURL(string url) => LastOpenedURL = url;
        public static void Quit() => QuitRequested = true;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handlers = logMessageReceived;
            if (handlers == null) return;
            handlers(condition, stackTrace ?? new System.Diagnostics.StackTrace(3, false).ToString(), type);
        }
    }
}

// Stand-in for the Unity engine's Application, RuntimePlatform and SystemLanguage (UnityEngine):
// platform and language (settable by the host), data folders under the temp directory, the log
// event, OpenURL, which only records the URL, and Quit, which does nothing.
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor, LinuxPlayer }

    public enum SystemLanguage { Chinese, English }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static readonly string _persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-standin", "persistent");
        static readonly string _temporaryCachePath = Path.Combine(Path.GetTempPath(), "unity-standin", "cache");

        public static event LogCallback logMessageReceived;

        public static int targetFrameRate { get; set; } = -1;
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(_persistentDataPath); return _persistentDataPath; }
        }

        public static string temporaryCachePath
        {
            get { Directory.CreateDirectory(_temporaryCachePath); return _temporaryCachePath; }
        }

        // Host side: the last URL asked for.
        public static string LastOpenedURL { get; set; }

        public static void OpenURL(string url) => LastOpenedURL = url;
        public static void Quit() { }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handlers = logMessageReceived;
            if (handlers == null) return;
            handlers(condition, stackTrace ?? new System.Diagnostics.StackTrace(3, false).ToString(), type);
        }
    }
}

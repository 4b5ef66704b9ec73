// Stand-in for the Unity engine's Debug and LogType (UnityEngine): messages are printed to the
// console and passed to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);

        public static void LogException(Exception exception) =>
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace);

        static void Write(LogType type, object message, string stackTrace = null)
        {
            string text = message == null ? "Null" : message.ToString();
            // Writes to standard output, tagged with the type except plain logs, not to Unity's
            // own console.
            Console.WriteLine(type == LogType.Log ? text : "[" + type + "] " + text + (type == LogType.Exception ? "\n" + stackTrace : ""));
            Application.RaiseLog(text, stackTrace, type);
        }
    }
}

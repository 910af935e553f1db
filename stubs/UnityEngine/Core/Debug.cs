// Stand-in for the Unity engine: Debug, to the console and to a list the host can read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        public static readonly List<string> messages = new List<string>();
        public static readonly List<string> errors = new List<string>();
        public static bool echo = true;
        public static bool isDebugBuild { get { return true; } }

        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            messages.Add(text);
            if (type == LogType.Error || type == LogType.Exception) errors.Add(text);
            if (echo) Console.WriteLine((type == LogType.Log ? "" : type + ": ") + text);
        }
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception e) { Write(LogType.Exception, e); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        /// <summary>
        /// Both draw nothing in this stub, unlike Unity, which shows the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0f) { }
        /// <summary>
        /// Does nothing in this stub, whereas Unity pauses the editor.
        /// </summary>
        public static void Break() { }
        internal static void Reset() { messages.Clear(); errors.Clear(); }
    }
}

// Stand-in for UnityEngine.Debug (Unity engine): log lines go to the console with a level prefix.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static void Write(string prefix, object message) => Console.WriteLine(prefix + (message == null ? "Null" : message.ToString()));

        public static void Log(object message) => Write("[Log] ", message);
        public static void LogWarning(object message) => Write("[Warning] ", message);
        public static void LogError(object message) => Write("[Error] ", message);
        public static void LogException(Exception exception) => Write("[Exception] ", exception);
    }
}

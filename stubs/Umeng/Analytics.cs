// Stand-in for Umeng.Analytics (Umeng analytics SDK): nothing is sent anywhere; each call prints one line
// "[Umeng] <Member> <args>" to the console.
using System;

namespace Umeng
{
    public static class Analytics
    {
        public static void Event(string eventId) => Console.WriteLine("[Umeng] Event " + eventId);
        public static void onPause() => Console.WriteLine("[Umeng] onPause");
        public static void onResume() => Console.WriteLine("[Umeng] onResume");
        public static void onKillProcess() => Console.WriteLine("[Umeng] onKillProcess");
    }
}

// Stand-in for UnityEngine.Application and NetworkReachability (Unity engine): paths of the
// game's data and save folders, the network state (a setting) and OpenURL printed to the console.
using System;
using System.IO;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        // The build output's Assets folder (src/Assets is copied there).
        public static string dataPath => Path.Combine(AppContext.BaseDirectory, "Assets");
        public static string streamingAssetsPath => dataPath + "/StreamingAssets";

        // GAME_SAVE_DIR if set, else ./save; created on first use.
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.CurrentDirectory, "save");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static bool isEditor => false;

        // GAME_NO_NETWORK=1 means no network.
        public static NetworkReachability internetReachability =>
            Environment.GetEnvironmentVariable("GAME_NO_NETWORK") == "1" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }
}

/*
 * Holds two version records read as JSON: one from a remote server address and one from the
 * Android hotfix file under the app's streaming assets. Each is filled only when its class's Got
 * method runs.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace QFramework.SpellGame
{
    /// <summary>
    /// A plain JSON shape with a float version and two strings; the loaders in this file read
    /// VersionDll, not this type.
    /// </summary>
    public class DLLJson
    {
        public float ver { get; set; }
        public string http { get; set; }
        public string ad { get; set; }
    }

    //服务器版本信息
    public static class ServerVersionDll
    {
        /// <summary>
        /// Set only by Got, so it stays null until Got has been called.
        /// </summary>
        public static VersionDll serverVersionDll;

        public static void Got()
        {
            serverVersionDll = SerializeHelper.LoadJson<VersionDll>
              ("http://203.0.113.10/"); 

        }
    }

    //客户端版本信息
    public static class LocalVersionDll
    {
        public static VersionDll localVersionDll;

        public static void Got()
        {

            // The path is built on Application.streamingAssetsPath, which on Android points inside
            // the application package.
            localVersionDll = SerializeHelper.LoadJson<VersionDll>
               (IOExtension.CombinePath(Application.streamingAssetsPath, "AssetBundles/Android/hotfix.json"));

        }
    }
}

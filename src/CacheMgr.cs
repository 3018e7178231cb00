using System.IO;
using UnityEngine;

public class CacheMgr
{
    private static ICache cache;
    private static ICache Cache
    {
        get
        {
            // First access creates the JSON-backed cache and sets up the cache folder under
            // persistentDataPath, creating it if it is absent.
            if (cache == null)
            {
                cache = new JsonCache();
                Path = Application.persistentDataPath + "/Cache";

                if (!Directory.Exists(Path))
                {
                    Directory.CreateDirectory(Path);
                }
                // The trailing slash lets callers pass a bare file name, so "a.json" becomes
                // ".../Cache/a.json".
                Path = Path + "/";
            }
            return cache;
        }
    }
    static string Path;

    public static T Read<T>(string fileName)
    {
        // Cache must be read before Path is used, because Path stays null until this getter first
        // runs.
        ICache current = Cache;
        string path=Path + fileName;

        return (T)current.Read<T>(path);
    }

    public static void Save<T>(T obj,string fileName)
    {
        ICache current = Cache;
        string path =  Path + fileName;
        current.Save<T>(obj, path);
    }

}

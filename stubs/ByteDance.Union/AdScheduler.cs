// Stand-in for the frame driver of ByteDance.Union (Pangle ad SDK): a hidden GameObject "[ByteDance.Union]" whose
// MonoBehaviour runs, on a later frame than they were queued, the load results and play-through reports of the
// ads (see RewardVideoAd.cs / FullScreenVideoAd.cs). Env GAME_NO_AD=1, or no network, makes every load fail (the ad is null).
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace ByteDance.Union
{
    internal sealed class AdScheduler : MonoBehaviour
    {
        static AdScheduler instance;
        readonly List<KeyValuePair<int, Action>> pending = new List<KeyValuePair<int, Action>>();

        internal static bool NoAds => Environment.GetEnvironmentVariable("GAME_NO_AD") == "1" || Application.internetReachability == NetworkReachability.NotReachable;

        internal static void Later(Action action)
        {
            if (instance == null)
            {
                var go = new GameObject("[ByteDance.Union]");
                Object.DontDestroyOnLoad(go);
                instance = go.AddComponent<AdScheduler>();
            }
            instance.pending.Add(new KeyValuePair<int, Action>(Time.frameCount, action));
        }

        // Loads an ad of kind `kind` ("reward video"/"full screen video"): done(ad or null) on a later frame.
        internal static void Load<T>(string kind, string slotId, Func<T> make, Action<T> done) where T : class
        {
            Console.WriteLine("[Ad] " + kind + " loading " + slotId);
            Later(() =>
            {
                T ad = NoAds ? null : make();
                Console.WriteLine("[Ad] " + kind + (ad == null ? " failed to load" : " loaded"));
                done?.Invoke(ad);
            });
        }

        // Shows an ad: on a later frame it reports having played through, then closed.
        internal static void Show(string kind, Action completed, Action closed)
        {
            Console.WriteLine("[Ad] " + kind + " shown");
            Later(() =>
            {
                Console.WriteLine("[Ad] " + kind + " completed"); completed?.Invoke();
                Console.WriteLine("[Ad] " + kind + " closed");
                closed?.Invoke();
            });
        }

        void Update()
        {
            if (pending.Count == 0) return;
            int frame = Time.frameCount;
            List<KeyValuePair<int, Action>> due = pending.FindAll(p => p.Key < frame);
            pending.RemoveAll(p => p.Key < frame);
            foreach (var p in due) p.Value();
        }
    }
}

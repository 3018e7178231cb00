// Stand-in for ByteDance.Union.FullScreenVideoAd (Pangle ad SDK), no network. API:
//   static void Load(string slotId, Action<FullScreenVideoAd> done) - done(ad) on a later frame; done(null) when
//                                                                      the env var GAME_NO_AD=1 or with no network.
//   void ShowFullScreenVideoAd(Action onVideoComplete, Action onClose) - on a later frame calls onVideoComplete
//                                                                      (played through), then onClose.
//   void Dispose()
// Prints "[Ad] full screen video loading/loaded/failed to load/shown/completed/closed".
using System;

namespace ByteDance.Union
{
    public sealed class FullScreenVideoAd : IDisposable
    {
        FullScreenVideoAd() { }

        public static void Load(string slotId, Action<FullScreenVideoAd> done)
            => AdScheduler.Load("full screen video", slotId, () => new FullScreenVideoAd(), done);

        public void ShowFullScreenVideoAd(Action onVideoComplete, Action onClose)
            => AdScheduler.Show("full screen video", onVideoComplete, onClose);

        public void Dispose() { }
    }
}

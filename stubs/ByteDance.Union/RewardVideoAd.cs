// Stand-in for ByteDance.Union.RewardVideoAd (Pangle ad SDK), no network. API:
//   static void Load(string slotId, Action<RewardVideoAd> done)  - done(ad) on a later frame; done(null) when the
//                                                                   env var GAME_NO_AD=1 or with no network (no ad to show).
//   void ShowRewardVideoAd(Action onRewardVerified, Action onClose) - "plays" it: on a later frame calls
//                                                                   onRewardVerified, then onClose.
//   void Dispose()
// Prints "[Ad] reward video loading/loaded/failed to load/shown/completed/closed".
using System;

namespace ByteDance.Union
{
    public sealed class RewardVideoAd : IDisposable
    {
        RewardVideoAd() { }

        public static void Load(string slotId, Action<RewardVideoAd> done)
            => AdScheduler.Load("reward video", slotId, () => new RewardVideoAd(), done);

        public void ShowRewardVideoAd(Action onRewardVerified, Action onClose)
            => AdScheduler.Show("reward video", onRewardVerified, onClose);

        public void Dispose() { }
    }
}

// Stand-in for ByteDance.Union.ExpressAd (Pangle ad SDK, express banner), no network. API:
//   static void Load(string slotId, Action<ExpressAd> done) - done(ad) on a later frame; done(null) with GAME_NO_AD=1 or no network.
//   void ShowExpressAd(), void Dispose() - the banner is shown / taken down.
// Prints "[Ad] express banner loading/loaded/failed to load/shown/closed".
using System;

namespace ByteDance.Union
{
    public sealed class ExpressAd : IDisposable
    {
        ExpressAd() { }

        public static void Load(string slotId, Action<ExpressAd> done)
            => AdScheduler.Load("express banner", slotId, () => new ExpressAd(), done);

        public void ShowExpressAd() => Console.WriteLine("[Ad] express banner shown");

        public void Dispose() => Console.WriteLine("[Ad] express banner closed");
    }
}

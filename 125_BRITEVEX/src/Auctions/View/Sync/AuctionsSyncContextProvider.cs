/*
 * Picks the sync context registered for a type and forwards the wait to it. When several contexts
 * share a type, the first one wins. When none matches, the returned task is already complete, so
 * callers go on at once.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.Auctions.View.Sync
{
    public class AuctionsSyncContextProvider : IAuctionsSyncContextProvider
    {
        readonly IAuctionsSyncContext[] _syncContexts;

        public AuctionsSyncContextProvider(IAuctionsSyncContext[] syncContexts)
        {
            _syncContexts = syncContexts;
        }

        public Task<Unit> Wait(AuctionsSyncType type, CancellationToken token)
        {
            var context = _syncContexts.FirstOrDefault(c => c.SyncType == type);
            return context != null ? context.Wait(token) : Task.FromResult(Unit.Nothing);
        }
    }
}

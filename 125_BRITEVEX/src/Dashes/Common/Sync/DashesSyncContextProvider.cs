/*
 * Waits on every registered sync context whose SyncType matches the requested type and finishes
 * once all of them end their current cycle. With no matching context, WhenAll gets an empty array
 * and completes immediately.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.Dashes.Common.Sync
{
    public class DashesSyncContextProvider : IDashesSyncContextProvider
    {
        private readonly IDashesSyncContext[] _syncContexts;

        public DashesSyncContextProvider(IDashesSyncContext[] syncContexts)
        {
            _syncContexts = syncContexts;
        }

        public async Task<Unit> Wait(DashesSyncType type, CancellationToken token)
        {
            await Task.WhenAll(_syncContexts
                .Where(c => c.SyncType == type)
                .Select(c => c.Wait(token))
                .ToArray());
            
            return Unit.Nothing;
        }
    }
}

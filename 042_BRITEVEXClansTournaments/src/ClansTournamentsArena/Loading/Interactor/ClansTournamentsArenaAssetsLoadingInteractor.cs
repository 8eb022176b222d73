/*
 * Requests the active arena's remote asset group by name, waits for it, and reduces the outcome to
 * a bool.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.RemoteResourcesExtensions.Resources;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor
{
    public class ClansTournamentsArenaAssetsLoadingInteractor : IClansTournamentsArenaAssetsLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;

        public ClansTournamentsArenaAssetsLoadingInteractor(
            IRemoteAssetsHandler assetsHandler)
        {
            _assetsHandler = assetsHandler;
        }

        /// <summary>
        /// Returns false when the handler reports failure or when the stop token was cancelled by
        /// the time the wait ended, so a cancelled load is not reported as success even if the
        /// assets arrived.
        /// </summary>
        public async Task<bool> LoadClansTournamentsAssets(CancellationToken stopToken)
        {
            var assetsResponse = await _assetsHandler.RequestAndWait("clans_tournaments_arena", stopToken);
            if (!assetsResponse || stopToken.IsCancellationRequested)
                return false;

            return true;
        }
    }
}

/*
 * Requests the ended-arena remote asset group, a separate group from the active arena's, waits for
 * it, and reduces the outcome to a bool.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.RemoteResourcesExtensions.Resources;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor
{
    public class ClansTournamentsEndedArenaAssetsLoadingInteractor : IClansTournamentsEndedArenaAssetsLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;

        public ClansTournamentsEndedArenaAssetsLoadingInteractor(
            IRemoteAssetsHandler assetsHandler)
        {
            _assetsHandler = assetsHandler;
        }

        /// <summary>
        /// False on handler failure or when cancellation was requested by the time the wait
        /// finished; true only when both checks pass.
        /// </summary>
        public async Task<bool> LoadClansTournamentsEndedArenaAssets(CancellationToken stopToken)
        {
            var assetsResponse = await _assetsHandler.RequestAndWait("clans_tournaments_ended_arena", stopToken);
            if (!assetsResponse || stopToken.IsCancellationRequested)
                return false;

            return true;
        }
    }
}

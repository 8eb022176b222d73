/*
 * Requests the remote asset group for the clans tournament winner popup, waits for it, and turns
 * the outcome into one success flag for the caller.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.ClansTournaments.WinPopupShared.Loading
{
    public class ClansTournamentsWinAssetsLoadingInteractor : IClansTournamentsWinAssetsLoadingInteractor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClansTournamentsWinAssetsLoadingInteractor");

        private readonly IRemoteAssetsHandler _assetsHandler;

        public ClansTournamentsWinAssetsLoadingInteractor(IRemoteAssetsHandler assetsHandler)
        {
            _assetsHandler = assetsHandler;
        }

        public async Task<bool> LoadClansTournamentsWinAssets(CancellationToken stopToken)
        {
            var assetsLoadedSuccessfully = await _assetsHandler.RequestAndWait("clans_tournaments_winner_popup", stopToken);

            // Cancellation is checked before the load result. A cancelled wait returns false
            // without logging an error, even if the handler reported success.
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }

            if (!assetsLoadedSuccessfully)
            {
                Log.Error("Resources for Win popup can not be loaded.");
                return false;
            }

            return true;
        }
    }
}

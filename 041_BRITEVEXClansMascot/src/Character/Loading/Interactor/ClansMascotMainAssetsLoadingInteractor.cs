/*
 * Requests the fixed "clans_mascot_in_clan_lobby" asset tag through the assets handler and reports
 * success only when the handler succeeds and the token is not cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.ClansMascot.Character.Loading.Interactor
{
    internal class ClansMascotMainAssetsLoadingInteractor : IClansMascotMainAssetsLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;


        public ClansMascotMainAssetsLoadingInteractor(IRemoteAssetsHandler assetsHandler)
        {
            _assetsHandler = assetsHandler;
        }

        public async Task<bool> LoadClansMascotAssets(CancellationToken stopToken)
        {
            var isLoaded = await _assetsHandler.RequestAndWait("clans_mascot_in_clan_lobby", stopToken);
            // A cancelled token turns even a successful handler result into false.
            if (isLoaded == false || stopToken.IsCancellationRequested) {
                return false;
            }

            return true;
        }
    }
}

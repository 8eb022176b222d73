/*
 * Requests the fixed "clans_mascot_spaceship" asset tag through the assets handler and reports
 * success only when the handler succeeds and the stop token is not cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.ClansMascot.Character.Loading.Interactor
{
    internal class ClansMascotSpaceshipAssetsLoadingInteractor : IClansMascotSpaceshipAssetsLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;


        public ClansMascotSpaceshipAssetsLoadingInteractor(IRemoteAssetsHandler assetsHandler)
        {
            _assetsHandler = assetsHandler;
        }

        public async Task<bool> LoadClansMascotSpaceshipAssets(CancellationToken stopToken)
        {
            var isLoaded = await _assetsHandler.RequestAndWait("clans_mascot_spaceship", stopToken);
            // A load that completes after cancellation still counts as failed, even when the
            // handler returned true.
            if (isLoaded == false || stopToken.IsCancellationRequested) {
                return false;
            }

            return true;
        }
    }
}

/*
 * Requests the fixed "clan_mascot_items_page" asset tag through the assets handler and reports
 * success only when the handler succeeds and the stop token has not been cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.ClansMascot.Character.Loading.Interactor
{
    internal class ClansMascotItemsPageAssetsLoadingInteractor : IClansMascotItemsPageAssetsLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;


        public ClansMascotItemsPageAssetsLoadingInteractor(IRemoteAssetsHandler assetsHandler)
        {
            _assetsHandler = assetsHandler;
        }

        public async Task<bool> LoadAssets(CancellationToken stopToken)
        {
            var isLoaded = await _assetsHandler.RequestAndWait("clan_mascot_items_page", stopToken);
            // A load that finishes after cancellation still returns false, so a late success is
            // treated as a failure.
            if (isLoaded == false || stopToken.IsCancellationRequested) {
                return false;
            }

            return true;
        }
    }
}

/*
 * Requests the fixed "clans_mascot_character" asset tag through the assets handler and reports
 * success only when the handler succeeds and the stop token is still not cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.ClansMascot.Character.Loading.Interactor
{
    internal class ClansMascotCharacterAssetsLoadingInteractor : IClansMascotCharacterAssetsLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;


        public ClansMascotCharacterAssetsLoadingInteractor(IRemoteAssetsHandler assetsHandler)
        {
            _assetsHandler = assetsHandler;
        }

        public async Task<bool> LoadClansMascotCharacterAssets(CancellationToken stopToken)
        {
            var isLoaded = await _assetsHandler.RequestAndWait("clans_mascot_character", stopToken);
            // A load that finishes after the token was cancelled counts as a failure, even if the
            // handler returned true.
            if (isLoaded == false || stopToken.IsCancellationRequested) {
                return false;
            }

            return true;
        }
    }
}

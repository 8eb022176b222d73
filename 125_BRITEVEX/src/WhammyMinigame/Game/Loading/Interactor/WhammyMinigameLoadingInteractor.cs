/*
 * Requests the remote asset bundle named "whammy_minigame" and waits for it. Success is reported
 * only if the request succeeded and the stop token was not cancelled in the meantime.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.WhammyMinigame.Game.Service.Storage;

namespace BRITEVEX.WhammyMinigame.Game.Loading.Interactor
{
    public class WhammyMinigameLoadingInteractor : IWhammyMinigameLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IWhammyMinigameBenefitsAssetsLoader _benefitsAssetsLoader;

        public WhammyMinigameLoadingInteractor(
            IRemoteAssetsHandler assetsHandler,
            IWhammyMinigameBenefitsAssetsLoader benefitsAssetsLoader)
        {
            _assetsHandler = assetsHandler;
            _benefitsAssetsLoader = benefitsAssetsLoader;
        }

        public async Task<bool> LoadAssets(CancellationToken stopToken)
        {
            var result = await _assetsHandler.RequestAndWait("whammy_minigame", stopToken);
            // A cancellation during the wait turns even a successful request into false, so a
            // disposed caller sees a failure.
            return result && !stopToken.IsCancellationRequested;
        }
    }
}

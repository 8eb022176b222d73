/*
 * Requests the remote asset bundle tagged for the ask popup, waits for it and returns whether
 * loading succeeded. A failure is logged only when the stop token was not cancelled, so a
 * cancelled load returns false without an error entry.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Interactor {
    public class SlotoCardsWallAskLoadingInteractor : ISlotoCardsWallAskLoadingInteractor {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotoCardsWallAskLoadingInteractor));
        
        /// <summary>
        /// Asset tag handed to the remote assets handler; LoadPopupResource succeeds only if this
        /// tag loads.
        /// </summary>
        private const string SlotoCardsWallTradeArenaV2 = "ask_for_sloto_cardsv2";

        private readonly IRemoteAssetsHandler _assetsHandler;

        public SlotoCardsWallAskLoadingInteractor(IRemoteAssetsHandler assetsHandler) {
            _assetsHandler = assetsHandler;
        }

        public async Task<bool> LoadPopupResource(CancellationToken stopToken) {
            var success = await _assetsHandler.RequestAndWait(SlotoCardsWallTradeArenaV2, stopToken);
            if (!success && !stopToken.IsCancellationRequested) {
                Log.Error($"Resources can not be loaded for tag={SlotoCardsWallTradeArenaV2}");
            }

            return success;
        }
    }
}

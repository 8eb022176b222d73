/*
 * Fetches the current album's incomplete sets over the event bus, stores them as an ask model and
 * then initializes the card view manager for that album. PrepareAlbumData returns true only when
 * the request yields a response, the token is not cancelled and card view initialization succeeds.
 * Storage is updated before card view initialization, so the stored model stays in place even when
 * that later step fails.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using BRITEVEX.SlotoCardsV2.API.Card;
using BRITEVEX.SlotoCardsV2.WallTrade.Contracts;
using BRITEVEX.SlotoCardsV2.WallTrade.Model;
using BRITEVEX.SlotoCardsV2.WallTrade.Storage;
using XLog;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Interactor {
    public class SlotoCardsWallAskPrepareDataInteractor : ISlotoCardsWallAskPrepareDataInteractor {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotoCardsWallAskPrepareDataInteractor));
        private readonly ISlotoCardsWallAskStorageMutable _storageMutable;
        private readonly IEventBusService _eventBusService;
        private readonly IExternalCardViewManager _cardViewManager;

        public SlotoCardsWallAskPrepareDataInteractor(
            ISlotoCardsWallAskStorageMutable storageMutable,
            IEventBusService eventBusService,
            IExternalCardViewManager cardViewManager) {
            _storageMutable = storageMutable;
            _eventBusService = eventBusService;
            _cardViewManager = cardViewManager;
        }

        public async Task<bool> PrepareAlbumData(CancellationToken stopToken) {
            var tradeInfo = await GetTradableInfo(stopToken);
            // A null response covers both a failed request and a cancelled one; either way the
            // method returns before storage is touched.
            if (tradeInfo == null || stopToken.IsCancellationRequested) {
                return false;
            }

            // Each incomplete set keeps its id, name and absent card ids, in response order.
            var wallTradeAskSetModels = tradeInfo.NotFullSets
                .Select(set => new SlotoCardsWallAskSetModel(set.SetId, set.SetName, set.AbsentCardIds))
                .ToArray();

            var askModel = new SlotoCardsWallAskModel(tradeInfo.AlbumId, tradeInfo.AlbumName, wallTradeAskSetModels);
            _storageMutable.UpdateTradeInfo(askModel);
            
            // Only the single album just stored is passed for initialization.
            var success = await _cardViewManager.Initialize(new[] { askModel.AlbumId });
            if (!success) {
                Log.Error("IExternalCardViewManager initialization failed. Can not prepare album data for Ask screen.");
            }

            return success;
        }

        /// <summary>
        /// Exceptions from the request are caught and logged, leaving the result null; the null
        /// case is logged once more unless the token was cancelled.
        /// </summary>
        private async Task<GetAbsentCardsForCurrentAlbumResponseDto> GetTradableInfo(CancellationToken stopToken) {
            GetAbsentCardsForCurrentAlbumResponseDto response = null;
            try {
                response = await _eventBusService
                    .PublishRequest<GetAbsentCardsForCurrentAlbumResponseDto>(
                        "BRITEVEX.SlotoCardsV2",
                        "GetAbsentCardsForCurrentAlbum",
                        UnitSerializable.Nothing,
                        stopToken).Task;
                
            }
            catch (System.Exception exception) {
                Log.Error("Can not get AbsentCardsForCurrentAlbum data via EventBus from SlotoCards module. " +
                          "Exception:", exception);
            }

            if (response == null && !stopToken.IsCancellationRequested) {
                Log.Error("get AbsentCardsForCurrentAlbum data via EventBus from SlotoCards module returned null");
            }

            return response;
        }
    }
}

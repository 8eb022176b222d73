/*
 * Exposes the stored ask model to the popup and sends a card ask through the wall trade ask
 * service. AskSafe turns any exception into a failed result, so callers get a plain bool rather
 * than an error. The album name, sets and has-sets flag are read from the storage model on each
 * access, so they reflect whatever model was stored last.
 */
using System;
using System.Threading.Tasks;
using Linq.Extras;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.WallTrade.Model;
using BRITEVEX.SlotoCardsV2.WallTrade.Storage;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;
using XLog;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Interactor {
    public class SlotoCardsWallAskPopupInteractor : ISlotoCardsWallAskPopupInteractor {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotoCardsWallAskPopupInteractor));
        private readonly ISlotoCardsWallAskStorage _storage;
        private readonly IWallTradeAskService _askService;

        public SlotoCardsWallAskPopupInteractor(ISlotoCardsWallAskStorage storage, IWallTradeAskService askService) {
            _storage = storage;
            _askService = askService;
            // The ask service is bound to the cards' trade feature here (the wall trades cards as SlotoCards,
            // "slotocards": under SlotoCardsV2 no trade provider answers and every ask came back empty).
            _askService.Init(GameFeature.SlotoCards);
        }

        public async Task<bool> AskSafe(int itemId) {
            WallTradeFeatureAskModel result;
            try {
                result = await _askService.AskItem(itemId);    
            } catch (Exception exception) {
                Log.Error($"Ask SlotoCard exception occured.", exception);
                result = WallTradeFeatureAskModel.Empty;
            }

            // Success needs a next-ask time that is set and a result other than the empty,
            // not-in-clan and cool-down sentinels; an exception maps to Empty above, so it yields
            // false.
            var isSuccess = result.TimeToNextAskUtc != DateTime.MinValue
                            && result != WallTradeFeatureAskModel.Empty
                            && result != WallTradeFeatureAskModel.UserNotInClanError
                            && result != WallTradeFeatureAskModel.CoolDownIsActiveError;

            return isSuccess;
        }

        /// <summary>
        /// True only when the stored Sets array is neither null nor empty.
        /// </summary>
        public bool HasSetsWithMissedCards =>
            !_storage.GetModel.Sets.IsNullOrEmpty();

        public string AlbumName => _storage.GetModel.AlbumName;

        public SlotoCardsWallAskSetModel[] Sets => _storage.GetModel.Sets;
    }
}

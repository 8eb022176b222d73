/*
 * Builds a fixed pool of ten trade card views, each wrapping a fresh small card view from the
 * external card view manager. The count comes from MaxCardsAmount and does not depend on any set's
 * size.
 */
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.API.Card;
using BRITEVEX.SlotoCardsV2.WallTrade.View;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Provider {
    public class SlotoCardsTradeArenaItemProvider : ISlotoCardsTradeArenaItemProvider {
        private const int MaxCardsAmount = 10;
        
        private readonly IUIFactory _uiFactory;
        private readonly IExternalCardViewManager _cardViewManager;

        public SlotoCardsTradeArenaItemProvider(IUIFactory uiFactory, IExternalCardViewManager cardViewManager) {
            _uiFactory = uiFactory;
            _cardViewManager = cardViewManager;
        }
        
        public SlotoCardsTradeArenaCardView[] Provide() {
            var result = new SlotoCardsTradeArenaCardView[MaxCardsAmount];
            for (var i = 0; i < MaxCardsAmount; i++) {
                var wallTradeCardView = _uiFactory.CreateAndInitialize<SlotoCardsTradeArenaCardView>();
                var cardView = _cardViewManager.CreateCardView();
                // Each call creates new views; nothing is cached between calls.
                wallTradeCardView.AddSmallCard(cardView);
                result[i] = wallTradeCardView;
            }

            return result;
        }
    }
}

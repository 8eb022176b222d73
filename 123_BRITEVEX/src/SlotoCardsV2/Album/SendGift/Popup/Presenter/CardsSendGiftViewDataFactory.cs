/*
 * Builds the view data for one card in the gift popup: a small, brief-animation card view plus a
 * flag telling whether the card was preselected.
 */
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View.ViewData;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Presenter
{
    internal class CardsSendGiftViewDataFactory : ICardsSendGiftViewDataFactory
    {
        private readonly ICardViewDataFactory _cardViewDataFactory;

        public CardsSendGiftViewDataFactory(ICardViewDataFactory cardDataFactory)
        {
            _cardViewDataFactory = cardDataFactory;
        }
        
        public CardsSendGiftViewData CreateViewData(CardState state, int selectedCardId)
        {
            var cardViewData = _cardViewDataFactory.CreateIndicatedViewData(state, CardAnimationType.Brief, true, BingoCardIndicationType.None, CardViewType.Small, true, false);
            // The flag is true only when the card's id equals selectedCardId; the presenter passes
            // -1 when no card was preselected.
            var selected = state.Id == selectedCardId;
            
            return new CardsSendGiftViewData(cardViewData, selected);
        }
    }
}

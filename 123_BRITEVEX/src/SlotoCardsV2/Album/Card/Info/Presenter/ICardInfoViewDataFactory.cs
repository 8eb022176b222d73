/*
 * Builds card info view data from a card state and a trading state, with flags for whether gifting
 * is available, whether the card has been requested, and whether to show the possible shiny
 * indication.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.Presenter
{
    internal interface ICardInfoViewDataFactory
    {
        CardInfoViewData CreateCardInfoViewData(
            CardState cardState,
            TradingState tradingState,
            bool giftingAvailable,
            bool isRequested,
            bool showPossibleShinyIndication);
    }
}

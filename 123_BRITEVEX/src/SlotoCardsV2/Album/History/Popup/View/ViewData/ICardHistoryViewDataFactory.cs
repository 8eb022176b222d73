/*
 * Turns one CardsHistoryCardState into the CardHistoryItemViewData for that history item.
 */
using BRITEVEX.SlotoCardsV2.Album.History.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.View.ViewData
{
    internal interface ICardHistoryViewDataFactory
    {
        CardHistoryItemViewData CreateViewData(CardsHistoryCardState cardHistoryState);
    }
}

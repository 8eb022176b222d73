// The history popup's table of cards (CardsHistoryTableView): the shared card table with history items.
using BRITEVEX.SlotoCardsV2.Album.History.Popup.View.ViewData;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.TableView
{
    internal partial interface ICardsHistoryTableView : ICardsTableView<CardHistoryItemViewData>
    {
    }
}

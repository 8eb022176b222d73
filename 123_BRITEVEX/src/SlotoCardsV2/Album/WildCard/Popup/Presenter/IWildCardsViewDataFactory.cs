/*
 * Builds WildCardsViewData from the full wild card game info and a selected card id, the data
 * IWildCardPopupView.SetData takes.
 */
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Model;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View.ViewData;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.Presenter
{
    internal interface IWildCardsViewDataFactory
    {
        WildCardsViewData CreateViewData(WildCardGameFullInfo gameInfo, int selectedCardId);
    }
}

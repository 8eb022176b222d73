/*
 * Builds CardsSendGiftViewData synchronously from one CardState and a selected card id.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View.ViewData;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Presenter
{
    internal interface ICardsSendGiftViewDataFactory
    {
        CardsSendGiftViewData CreateViewData(CardState state, int selectedCardId);
    }
}

/*
 * Item-cell model that pairs card display data with a selection flag; the flag is settable because
 * the item cell writes its state back into it.
 */
using SF.Common.UI.ModelView;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;


namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View.ViewData
{
    public class CardsSendGiftViewData

    {
        public IndicatedCardViewData CardViewData { get; }
        
        public bool Selected { get; set; }

        public CardsSendGiftViewData(IndicatedCardViewData cardViewData, bool selected)
        {
            CardViewData = cardViewData;
            Selected = selected;
        }
    }
}

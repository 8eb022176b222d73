/*
 * Read-only view data pairing a card's view data with a count and a selected count.
 */
using BRITEVEX.SlotoCardsV2.API.Card;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData
{
    public class CardItemViewData
    {
        public CardViewData CardViewData { get; }
        public int Count { get; }
        public int SelectedCount { get; }
    }
}

/*
 * Adds a settable amount, counter and choose-for-me amount to a card's fixed data.
 */
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData
{
    public interface ICardViewData : ICardData
    {
        int Amount { get; set; }
        int Counter { get; set; }
        int ChooseForMeAmount { get; set; }
    }
}

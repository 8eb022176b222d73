/*
 * Turns a cards model into card view data, and derives from existing view data a version limited
 * to the selected cards.
 */
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter
{
    internal interface ICardsViewDataFactory
    {
        WOSCardsViewData CreateViewData(CardsModel state);
        WOSCardsViewData GetOnlySelectedCardsByViewData(WOSCardsViewData viewData);
    }
}

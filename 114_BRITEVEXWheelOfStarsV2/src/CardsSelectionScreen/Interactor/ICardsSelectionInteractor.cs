/*
 * Hands the cards selection screen the current game state model.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Interactor
{
    internal interface ICardsSelectionInteractor
    {
        GameStateModel GetGameState();
    }
}

/*
 * Gives the cards selection screen the game state model held by the state storage, read again on
 * each call.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Storage;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Interactor
{
    internal class CardsSelectionInteractor : ICardsSelectionInteractor
    {
        private readonly IGameStateStorage _stateStorage;

        public CardsSelectionInteractor(IGameStateStorage stateStorage)
        {
            _stateStorage = stateStorage;
        }

        public GameStateModel GetGameState()
        {
            return _stateStorage.GameState;
        }
    }
}

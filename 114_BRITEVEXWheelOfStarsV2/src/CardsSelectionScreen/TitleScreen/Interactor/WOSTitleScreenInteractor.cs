/*
 * Maps the stored game state to one of three title screen states, based on whether any cards exist
 * and on the ShowTitle flag.
 */
using System.Linq;
using BRITEVEX.WheelOfStarsV2.Common.Storage;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.Model;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.Interactor
{
    internal class WOSTitleScreenInteractor : IWOSTitleScreenInteractor
    {
        private readonly IGameStateStorage _stateStorage;

        public WOSTitleScreenInteractor(IGameStateStorage stateStorage)
        {
            _stateStorage = stateStorage;
        }

        public WOSTitleScreenState GetTitleScreenState()
        {
            var cards = _stateStorage.GameState.CardsState.Cards;
            var showTitle = _stateStorage.GameState.ShowTitle;

            // With no cards the result is NotEnough, whatever ShowTitle holds. With cards,
            // ShowTitle false gives Empty and true gives Enough.
            if (cards.Any())
            {
                if (!showTitle)
                {
                    return WOSTitleScreenState.Empty;
                }
                
                return WOSTitleScreenState.Enough;
            }

            return WOSTitleScreenState.NotEnough;
        }
    }
}

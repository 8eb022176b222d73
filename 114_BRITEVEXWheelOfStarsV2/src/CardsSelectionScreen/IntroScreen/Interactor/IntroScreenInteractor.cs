/*
 * Reports whether the intro should be shown by reading the ShowIntro flag from the stored game
 * state.
 */
using BRITEVEX.WheelOfStarsV2.Common.Storage;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.IntroScreen.Interactor
{
    
    internal class IntroScreenInteractor : IIntroScreenInteractor
    {
        private readonly IGameStateStorage _stateStorage;

        public IntroScreenInteractor(IGameStateStorage stateStorage)
        {
            _stateStorage = stateStorage;
        }
        
        public bool IsNeedShowIntro() => _stateStorage.GameState.ShowIntro;
    }
}

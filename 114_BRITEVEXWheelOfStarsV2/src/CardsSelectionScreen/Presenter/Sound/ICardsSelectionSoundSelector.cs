/*
 * Picks which of the three increase sounds to play next.
 */
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter.Sound
{
    internal interface ICardsSelectionSoundSelector
    {
        IncreaseSoundType SelectIncreaseSound();
    }
}

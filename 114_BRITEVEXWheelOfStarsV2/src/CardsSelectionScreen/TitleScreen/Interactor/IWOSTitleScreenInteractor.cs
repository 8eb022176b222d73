/*
 * Reports the title screen state: empty, enough or not enough.
 */
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.Model;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.Interactor
{
    public interface IWOSTitleScreenInteractor
    {
        WOSTitleScreenState GetTitleScreenState();
    }
}

/*
 * Decides whether the intro screen needs to be shown.
 */
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.IntroScreen.Interactor
{
    public interface IIntroScreenInteractor
    {
        bool IsNeedShowIntro();
    }
}

/*
 * Intro data: the background image and the maximum coins reward as text.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.Intro.Interactor
{
    internal interface IElevatorMiniGameIntroInteractor
    {
        string GetBackgroundImage();
        string GetCoinsRewardMax();
    }
}

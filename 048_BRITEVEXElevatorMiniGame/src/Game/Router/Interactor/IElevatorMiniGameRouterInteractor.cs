/*
 * Router interactor contract: whether the intro must be shown, and the current game level.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.Router.Interactor
{
    internal interface IElevatorMiniGameRouterInteractor
    {
        bool NeedShowIntro { get; }
        int CurrentGameLevel { get; }
    }
}

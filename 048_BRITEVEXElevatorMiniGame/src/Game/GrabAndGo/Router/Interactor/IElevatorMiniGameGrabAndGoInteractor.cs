/*
 * Grab and Go routing check for whether hold on is available.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.GrabAndGo.Router.Interactor
{
    internal interface IElevatorMiniGameGrabAndGoInteractor
    {
        bool IsHoldOnAvailable();
    }
}

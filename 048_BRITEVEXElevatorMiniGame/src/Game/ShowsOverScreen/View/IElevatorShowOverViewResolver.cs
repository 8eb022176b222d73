/*
 * Resolver contract that returns an IElevatorShowOverPopup instance from Resolve.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.ShowsOverScreen.View
{
    internal interface IElevatorShowOverViewResolver
    {
        IElevatorShowOverPopup Resolve();
    }
}

/*
 * Bomb screen interactor exposing a single last-level check.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.Interactor
{
    internal interface IElevatorMiniGameBombInteractor
    {
        bool IsLastLevel();
    }
}

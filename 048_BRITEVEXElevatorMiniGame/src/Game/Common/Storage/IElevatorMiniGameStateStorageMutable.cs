/*
 * Writable holder for just the bonus game state.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.Common.Storage
{
    internal interface IElevatorMiniGameStateStorageMutable
    {
        BonusGameState GameState { get; set; }
    }
}

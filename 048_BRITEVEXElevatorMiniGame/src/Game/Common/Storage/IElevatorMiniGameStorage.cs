/*
 * Read-only access to the stored game info and the bonus game state.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Common.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.Common.Storage
{
    internal interface IElevatorMiniGameStorage
    {
        ElevatorMiniGameInfo GameInfo { get; }
        BonusGameState GameState { get; }
    }
}

/*
 * Writable form of the game storage, with setters for both the game info and the state.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Common.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.Common.Storage
{
    internal interface IElevatorMiniGameStorageMutable
    {
        ElevatorMiniGameInfo GameInfo { get; set; }
        BonusGameState GameState { get; set; }
    }
}

/*
 * The game info and bonus game state are kept as plain settable properties. This one class
 * implements the read-only and both mutable storage interfaces, so anything that holds this
 * instance reads whatever any other holder set.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.Common.Storage
{
    using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
    using BRITEVEX.ElevatorMiniGame.Common.Model;

    internal class ElevatorMiniGameStorage : IElevatorMiniGameStorage, IElevatorMiniGameStorageMutable, IElevatorMiniGameStateStorageMutable
    {
        public ElevatorMiniGameInfo GameInfo { get; set; }

        public BonusGameState GameState { get; set; }
    }
}

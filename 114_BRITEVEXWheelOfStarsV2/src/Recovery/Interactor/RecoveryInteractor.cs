/*
 * Tells the recovery popup whether the stored game is finished, reading the flag from game state
 * storage on each call.
 */
using BRITEVEX.WheelOfStarsV2.Common.Storage;

namespace BRITEVEX.WheelOfStarsV2.Recovery.Interactor {
    internal class RecoveryInteractor : IRecoveryInteractor {
        private readonly IGameStateStorage _gameStateStorage;

        public RecoveryInteractor(IGameStateStorage gameStateStorage) {
            _gameStateStorage = gameStateStorage;
        }

        public bool GetGameFinished() => _gameStateStorage.GameFinished;
    }
}

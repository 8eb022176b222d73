/*
 * Answers, for the bomb screen, whether the player is on the final level.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.Interactor
{
    using BRITEVEX.ElevatorMiniGame.Game.Common.Interactor;
    using BRITEVEX.ElevatorMiniGame.Game.Common.Storage;

    internal class ElevatorMiniGameBombInteractor : IElevatorMiniGameBombInteractor
    {
        private readonly IElevatorMiniGameStorage _gameStorage;
        private readonly IElevatorMiniGameLevelInfoExtractor _levelInfoProvider;

        public ElevatorMiniGameBombInteractor(IElevatorMiniGameStorage gameStorage,
                                              IElevatorMiniGameLevelInfoExtractor levelInfoProvider)
        {
            _gameStorage = gameStorage;
            _levelInfoProvider = levelInfoProvider;
        }

        /// <summary>
        /// Passes the extractor the stored game state and the level list from the stored game info
        /// on every call, so the answer follows whatever storage holds at that moment.
        /// </summary>
        public bool IsLastLevel()
        {
            return _levelInfoProvider.IsLastLevel(_gameStorage.GameState, _gameStorage.GameInfo.LevelsInfo);
        }
    }
}

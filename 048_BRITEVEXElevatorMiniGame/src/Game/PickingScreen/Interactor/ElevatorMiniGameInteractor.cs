/*
 * Sends picks in the elevator mini-game and answers questions about the current state for the
 * picking screen. Play sends a pick to the bonus game loader and stores the returned state. It
 * then starts level asset caching without awaiting it, awaits reward image caching and logs the
 * pick. The read-only members read the game storage, and the tutorial checks compare the current
 * level with levels from the tutorial config. They assume game info and state are already present.
 */
using System;
using System.Threading;
using JetBrains.Annotations;
using Monosyne;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.BonusGame.Root;
using BRITEVEX.ElevatorMiniGame.Common.Settings;
using System.Threading.Tasks;
using SF.Common.Async.Utils;
using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
using BRITEVEX.ElevatorMiniGame.Game.Common.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.Common.Storage;
using static XLog.LogManager;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Interactor
{
    internal class ElevatorMiniGameInteractor : IElevatorMiniGameInteractor
    {
        [NotNull]
        private static readonly global::XLog.Logger Log = Default.GetLogger("ElevatorMiniGameInteractor");
        [NotNull]
        private readonly IElevatorMiniGameStorage _gameStorage;
        [NotNull]
        private readonly IElevatorMiniGameStateStorageMutable _gameStateStorageMutable;
        [NotNull]
        private readonly IBonusGameLoader _bonusGameLoader;
        [NotNull]
        private readonly IBonusGameStateExtractor _bonusGameStateExtractor;
        [NotNull]
        private readonly IElevatorMiniGameLevelInfoExtractor _levelInfoProvider;
        [NotNull]
        private readonly IElevatorMiniGameDynamicAssetsManager _assetsManager;
        [NotNull]
        private readonly IElevatorMiniGameTutorialConfig _tutorialConfig;

        public ElevatorMiniGameInteractor(
            [NotNull] IElevatorMiniGameStorage gameStorage,
            [NotNull] IElevatorMiniGameStateStorageMutable gameStateStorageMutable,
            IBonusGameLoader bonusGameLoader,
            IBonusGameStateExtractor bonusGameStateExtractor,
            IElevatorMiniGameLevelInfoExtractor levelInfoProvider,
            IElevatorMiniGameDynamicAssetsManager assetsManager,
            IElevatorMiniGameTutorialConfig tutorialConfig
        )
        {
            _gameStorage = gameStorage;
            _gameStateStorageMutable = gameStateStorageMutable;
            _bonusGameLoader = bonusGameLoader;
            _bonusGameStateExtractor = bonusGameStateExtractor;
            _levelInfoProvider = levelInfoProvider;
            _assetsManager = assetsManager;
            _tutorialConfig = tutorialConfig;
        }

        public BonusGameState GameState => _gameStorage.GameState;
        public BonusGameLevelsInfo LevelsInfo => _gameStorage.GameInfo.LevelsInfo;
        /// <summary>
        /// The three tutorial checks differ only in their comparison: level equal to the end-popup
        /// level, level below the grab-and-go activation level, and level equal to the info-show
        /// level. Each check is false outside the tutorial. For example, with
        /// GrabAndGoActivationLevel 3, tutorial levels 1 and 2 count as grab-and-go.
        /// </summary>
        public bool IsTutorialEnd => 
            _gameStorage.GameInfo.IsTutorial && 
            _gameStorage.GameState.Level == _tutorialConfig.TutorialEndPopupLevel;
        public bool IsGrabAndGoTutorial => 
            _gameStorage.GameInfo.IsTutorial && 
            _gameStorage.GameState.Level < _tutorialConfig.GrabAndGoActivationLevel;
        public bool ShouldShowInfo =>
            _gameStorage.GameInfo.IsTutorial &&
            _gameStorage.GameState.Level == _tutorialConfig.MiniGameInfoShowLevel;

        /// <summary>
        /// If stopToken is cancelled after the loader call, the returned state is discarded and no
        /// caching or logging runs. Otherwise the state is stored first, so LogPickResult, which
        /// reads it back from the mutable storage, sees the new state.
        /// </summary>
        public async Task<Unit> Play(int itemId, CancellationToken stopToken)
        {
            var gameId = _gameStorage.GameInfo.GameId;
            var gameState = await _bonusGameLoader.PlayBonusGame(gameId, itemId);

            if (stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            _gameStateStorageMutable.GameState = gameState;

            // Not awaited: level caching runs in the background, and any exception it throws is
            // caught and logged as a warning inside that method. Reward image caching below is
            // awaited, so its failure propagates to the caller.
            StartUpdateCachedLevelAssets();
            
            await _assetsManager.CacheRewardImages(gameState);

            LogPickResult(itemId);

            return Unit.Nothing;
        }

        /// <summary>
        /// True when the extractor says the bomb flow should be restored, or when the game is at
        /// the WinConfirmation step.
        /// </summary>
        public bool ShouldRestoreGameFlow()
        {
            var gameStep = _gameStorage.GameState.GameStep;

            return
                _bonusGameStateExtractor.ShouldRestoreBombFlow(_gameStorage.GameState) ||
                gameStep == BonusGameStep.WinConfirmation;
        }

        public int GetCurrentLevel()
        {
            return _levelInfoProvider.GetLevel(_gameStorage.GameState);
        }

        public string GetCurrentLevelType()
        {
            var level = GetCurrentLevel();
            return _levelInfoProvider.GetLevelType(level, LevelsInfo);
        }

        /// <summary>
        /// Expects the state to contain a selected item, because the extractor's result is
        /// dereferenced for its id.
        /// </summary>
        public bool IsSelectedItemWithBomb()
        {
            var gameState = _gameStorage.GameState;
            var item = _bonusGameStateExtractor.GetSelectedItem(gameState);
            return _bonusGameStateExtractor.IsItemWithBomb(gameState, item.Id);
        }

        public bool IsLastLevelFinished()
        {
            return _gameStorage.GameState.Info.LastLevelReached;
        }

        private async void StartUpdateCachedLevelAssets()
        {
            try
            {
                var level = GetCurrentLevel();
                var nextLevelType = GetCurrentLevelType();
                await _assetsManager.CacheLevelAssets(level, nextLevelType);
            }
            catch (Exception e)
            {
                Log.Warn("Filed an assets caching", e);
            }
        }

        /// <summary>
        /// Only logs. A missing selected item logs a warning and stops. A mismatched id logs a
        /// warning but still logs the reward type of the item the response selected, not of the
        /// item the user picked.
        /// </summary>
        private void LogPickResult(int pickedItemId)
        {
            var gameState = _gameStateStorageMutable.GameState;
            var selectedItem = _bonusGameStateExtractor.GetSelectedItem(gameState);
            if (selectedItem == null)
            {
                Log.Warn("Missing selected item in response.");
                return;
            }

            if (selectedItem.Id != pickedItemId)
            {
                Log.Warn("The selected item from response mismatch with a picked by user.");
            }

            var rewardType = _bonusGameStateExtractor.GetItemRewardType(gameState, selectedItem.Id);
            Log.Info($"Picked reward: {rewardType}");
        }
    }
}

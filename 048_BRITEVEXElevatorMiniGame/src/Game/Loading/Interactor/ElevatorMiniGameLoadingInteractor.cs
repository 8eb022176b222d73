/*
 * Loads an elevator mini game: it checks the incoming game info, fetches the game's state from a
 * bonus game loader, stores both in a shared mutable storage, and then loads static and dynamic
 * assets. After LoadGameState writes GameInfo and GameState, the asset methods read those values
 * back from the storage instead of taking parameters, so LoadGameState must run before them.
 * WaitForAllResources awaits the hero's static asset load together with the dynamic load and
 * caching, and throws if either reports false.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using BRITEVEX.ElevatorMiniGame.BonusGame.Root;
using BRITEVEX.ElevatorMiniGame.Game.Common.Storage;
using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
using BRITEVEX.ElevatorMiniGame.Game.Common.Interactor;
using BRITEVEX.ElevatorMiniGame.Common.Loader;
using BRITEVEX.ElevatorMiniGame.Game.Common.Loader;
using BRITEVEX.ElevatorMiniGame.Common.Model;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using XLog;
using Monosyne;

namespace BRITEVEX.ElevatorMiniGame.Game.Loading.Interactor
{
    internal class ElevatorMiniGameLoadingInteractor : IElevatorMiniGameLoadingInteractor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ElevatorMiniGameLoadingInteractor));


        private readonly IBonusGameLoader _bonusGameLoader;
        private readonly IElevatorMiniGameStorageMutable _gameStorage;
        private readonly IElevatorMiniGameDynamicAssetsManager _assetsManager;
        private readonly IElevatorMiniGameLevelInfoExtractor _levelInfoProvider;
        private readonly IElevatorMiniGameStaticAssetsLoader _staticAssetsLoader;
        private readonly IElevatorMiniGameAssetsLoader _dynamicAssetsLoader;

        public ElevatorMiniGameLoadingInteractor(
            IBonusGameLoader bonusGameLoader,
            IElevatorMiniGameStorageMutable gameStorage,
            IElevatorMiniGameDynamicAssetsManager assetsManager,
            IElevatorMiniGameLevelInfoExtractor levelInfoProvider,
            IElevatorMiniGameStaticAssetsLoader staticAssetsLoader,
            IElevatorMiniGameAssetsLoader assetsPerConfigLoader)
        {
            _bonusGameLoader = bonusGameLoader;
            _gameStorage = gameStorage;
            _assetsManager = assetsManager;
            _levelInfoProvider = levelInfoProvider;
            _staticAssetsLoader = staticAssetsLoader;
            _dynamicAssetsLoader = assetsPerConfigLoader;
        }

        /// <summary>
        /// Returns false and logs a warning for a null info or for a GameId that is null, empty or
        /// whitespace; otherwise returns true, so later calls can read GameId.
        /// </summary>
        public bool ValidateGameInfo(ElevatorMiniGameInfo gameInfo)
        {
            if (gameInfo == null)
            {
                Log.Warn("Missing game info");
                return false;
            }

            if (String.IsNullOrWhiteSpace(gameInfo.GameId))
            {
                Log.Warn($"Missing {nameof(gameInfo.GameId)}");
                return false;
            }

            return true;
        }

        public async Task<Unit> LoadGameState(ElevatorMiniGameInfo gameInfo, CancellationToken stopToken)
        {
            BonusGameState gameState = await _bonusGameLoader.GetGamePreview(gameInfo.GameId);
            // Cancellation is checked only after the preview arrives; a cancelled call returns
            // without writing anything to storage.
            if (stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            // A game paused at the bomb confirmation step is resolved first, and the state it
            // returns replaces the preview before being stored.
            if (gameState.GameStep == BonusGameStep.BombConfirmation)
            {
                Log.Info($"Restore {gameState.GameStep} step for {nameof(gameInfo.GameId)} game.");
                gameState = await _bonusGameLoader.BombConfirmation(gameInfo.GameId);
            }

            // Storage is written only at the end, so a call cancelled earlier leaves previously
            // stored values unchanged.
            _gameStorage.GameInfo = gameInfo;
            _gameStorage.GameState = gameState;

            return Unit.Nothing;
        }

        public Task<Unit> UpdateAssetsCache()
        {
            return _dynamicAssetsLoader.UpdateAssetsCache(_gameStorage.GameInfo);
        }

        public Task<Unit> LoadIntro()
        {
            return _dynamicAssetsLoader.LoadIntro(_gameStorage.GameInfo);
        }

        /// <summary>
        /// Starts the game-specific loads, config-specific loads and caching without awaiting them;
        /// WaitForAllResources later awaits WhenAllLoadedAndCached for the same state and info.
        /// </summary>
        public void StartLoadDynamicAssets()
        {
            _dynamicAssetsLoader.LoadDynamicGameSpecificAssets(_gameStorage.GameInfo);
            _dynamicAssetsLoader.LoadDynamicConfigSpecificAssets(_gameStorage.GameInfo);
            _dynamicAssetsLoader.CacheAssets(_gameStorage.GameState, _gameStorage.GameInfo);
        }

        public async Task<Unit> WaitForAllResources(CancellationToken stopToken)
        {
	        int heroId = _gameStorage.GameInfo.HeroId;
	        
            // Both tasks are obtained before the single await, so the static and dynamic loads are
            // awaited together rather than one after the other.
            var staticAssetsLoad = _staticAssetsLoader.LoadGameStaticAssets(heroId);

            var dynamicAssetsLoad = _dynamicAssetsLoader.WhenAllLoadedAndCached(_gameStorage.GameState, _gameStorage.GameInfo);

            // results holds one bool per task, in order: the static load first, then the dynamic
            // load.
            var results = await Task.WhenAll(staticAssetsLoad, dynamicAssetsLoad);
            // A cancelled call returns here, before the results are checked, so a failed load is
            // not reported as an exception.
            if(stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            // A false from either the static or the dynamic load throws.
            if(results.Any(x => !x))
            {
                throw new Exception("GameStaticAssets were not loaded");
            }

            return Unit.Nothing;
        }
    }
}

/*
 * Works out which dynamic asset bundles an elevator mini-game needs, loads them into shared
 * storage, and caches the images a level needs before it can be shown. The aggregate loader uses
 * the game-type loader for per-game assets and the config loader for per-configuration assets and
 * the intro, and it also waits on the generic loader. CacheAssets starts one combined task and
 * memoizes it, so every later call returns that same task. Each loader owns its own cancellation
 * source, which Dispose cancels so that pending steps stop writing into storage. Per-game and
 * per-config key builders feed the dynamic asset service's cache update.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.Common.Loader
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne;
    using SF.Common;
    using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
    using BRITEVEX.ElevatorMiniGame.Common.Loader;
    using BRITEVEX.ElevatorMiniGame.Common.Model;
    using BRITEVEX.ElevatorMiniGame.Common.Settings;
    using BRITEVEX.ElevatorMiniGame.Common.Storage;
    using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
    using BRITEVEX.ElevatorMiniGame.Game.Common.Interactor;
    using BRITEVEX.DynamicAssets.API;

    internal class ElevatorMiniGameAssetsLoader : IElevatorMiniGameAssetsLoader
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ElevatorMiniGameAssetsLoader");

        private readonly IElevatorMiniGameDynamicAssetsManager _assetsManager;
        private readonly IElevatorMiniGameLevelInfoExtractor _levelInfoProvider;
        private readonly IElevatorMiniGameDynamicAssetsSettings _dynamicAssetsSettings;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IElevatorMiniGameDynamicAssetsExtractor _dynamicAssetsExtractor;
        private readonly BRITEVEX.ElevatorMiniGame.Common.Storage.IElevatorMiniAssetsStorageMutable _assetsStorage;
        private readonly BRITEVEX.ElevatorMiniGame.Common.Loader.IElevatorMiniGameGenericAssetsLoader _genericAssetsLoader;
        private readonly IElevatorMiniGameTypeSpecificAssetsLoader _gameTypeSpecificAssetsLoader;
        private readonly IElevatorMiniGameConfigSpecificAssetsLoader _configSpecificAssetsLoader;
        private readonly CancellationTokenSource _disposeToken;
        /// <summary>
        /// Memoized result of the first CacheAssets call. It is never reset, so a false result
        /// stays too and later calls cannot retry.
        /// </summary>
        private Task<bool> _cacheAssetsTask;

        public ElevatorMiniGameAssetsLoader(
            IElevatorMiniGameDynamicAssetsManager assetsManager,
            IElevatorMiniGameLevelInfoExtractor levelInfoProvider,
            IElevatorMiniGameDynamicAssetsSettings dynamicAssetsSettings,
            IDynamicAssetsService dynamicAssetsService,
            IElevatorMiniGameDynamicAssetsExtractor dynamicAssetsExtractor,
            BRITEVEX.ElevatorMiniGame.Common.Storage.IElevatorMiniAssetsStorageMutable assetsStorage,
            BRITEVEX.ElevatorMiniGame.Common.Loader.IElevatorMiniGameGenericAssetsLoader genericAssetsLoader,
            IElevatorMiniGameTypeSpecificAssetsLoader gameTypeSpecificAssetsLoader,
            IElevatorMiniGameConfigSpecificAssetsLoader configSpecificAssetsLoader
        )
        {
            _assetsManager = assetsManager;
            _levelInfoProvider = levelInfoProvider;
            _dynamicAssetsSettings = dynamicAssetsSettings;
            _dynamicAssetsService = dynamicAssetsService;
            _dynamicAssetsExtractor = dynamicAssetsExtractor;
            _assetsStorage = assetsStorage;
            _genericAssetsLoader = genericAssetsLoader;
            _gameTypeSpecificAssetsLoader = gameTypeSpecificAssetsLoader;
            _configSpecificAssetsLoader = configSpecificAssetsLoader;

            _disposeToken = new CancellationTokenSource();
        }

        public void Dispose()
        {
            // Cancel comes before Dispose so that code already awaiting sees
            // IsCancellationRequested and returns false.
            _disposeToken.Cancel();
            _disposeToken.Dispose();
        }

        /// <summary>
        /// Refreshes the service cache for the per-game and the per-config bundle together, in one
        /// call with a two-key array. It returns Unit rather than loading anything into storage.
        /// </summary>
        public async Task<Unit> UpdateAssetsCache(ElevatorMiniGameInfo gameInfo)
        {
            var gameAssetKey = _gameTypeSpecificAssetsLoader.GetAssetKeyPerGameType(gameInfo);
            var configAssetKey = _configSpecificAssetsLoader.GetAssetKeyPerConfig(gameInfo);
            string[] requiredAssets = { gameAssetKey, configAssetKey };

            await _dynamicAssetsService.UpdateAssetsCache(requiredAssets);

            return Unit.Nothing;
        }

        public Task<Unit> LoadIntro(ElevatorMiniGameInfo gameInfo)
        {
            return _configSpecificAssetsLoader.LoadIntro(gameInfo);
        }

        public Task<bool> LoadDynamicGameSpecificAssets(ElevatorMiniGameInfo gameInfo)
        {
            return _gameTypeSpecificAssetsLoader.LoadDynamicGameSpecificAssets(gameInfo);
        }

        public Task<bool> LoadDynamicConfigSpecificAssets(ElevatorMiniGameInfo gameInfo)
        {
            return _configSpecificAssetsLoader.LoadDynamicConfigSpecificAssets(gameInfo);
        }

        /// <summary>
        /// Only the first call's arguments are used. Later calls ignore gameState and gameInfo and
        /// return the stored task, whether it is still running or already done.
        /// </summary>
        public Task<bool> CacheAssets(BonusGameState gameState, ElevatorMiniGameInfo gameInfo)
        {
            if (_cacheAssetsTask == null)
            {
                _cacheAssetsTask = CacheAssetsInternal(gameState, gameInfo);
            }
            else
            {
                if (_cacheAssetsTask.IsCompleted)
                    Log.Info("CacheAssets already done");
                else
                    Log.Info("CacheAssets already started");
            }

            return _cacheAssetsTask;
        }

        /// <summary>
        /// Kept as a separate entry point, but it goes through the same memoized task as
        /// CacheAssets.
        /// </summary>
        public Task<bool> WhenAllLoadedAndCached(BonusGameState gameState, ElevatorMiniGameInfo gameInfo)
        {
            return CacheAssets(gameState, gameInfo);
        }

        private async Task<bool> CacheAssetsInternal(BonusGameState gameState, ElevatorMiniGameInfo gameInfo)
        {
            // The null check runs only inside the first memoized call. Missing state or levels
            // yields a cached false result without throwing.
            if (gameState == null || gameInfo?.LevelsInfo == null)
            {
                Log.Error("Can not cache assets: Game were not loaded");
                return false;
            }

            try
            {
                // All three loads are started before any is awaited, so they run concurrently. The
                // two dynamic loaders memoize their own tasks, so a load already started elsewhere
                // is reused, not repeated.
                var loadDynamicAssetsPerGameTask = LoadDynamicGameSpecificAssets(gameInfo);
                var loadDynamicAssetsPerConfig = LoadDynamicConfigSpecificAssets(gameInfo);
                var genericPartLoaded = _genericAssetsLoader.WhenAllLoaded();

                var tasks = await Task.WhenAll(new[] { loadDynamicAssetsPerGameTask, loadDynamicAssetsPerConfig, genericPartLoaded });
                // After disposal this returns false before anything reads level data or touches
                // the assets manager.
                if (_disposeToken.IsCancellationRequested)
                {
                    return false;
                }

                // True only when every flag is true. For example, the results {true, false, true}
                // give false, and the method returns false without caching any images.
                var tasksLoaded = tasks.Any(x => x == false) == false;
                if (tasksLoaded == false)
                {
                    return false;
                }

                // The level comes from the bonus state, and its type is then looked up among the
                // game's level infos. Both values feed CacheLevelAssets.
                var level = _levelInfoProvider.GetLevel(gameState);
                var levelType = _levelInfoProvider.GetLevelType(level, gameInfo.LevelsInfo);
                string themeKey = "regular";

                var themeBackgroundImageCaching = _assetsManager.CacheThemeBackground(themeKey);

                var levelAssetsLoadedTask = _assetsManager.CacheLevelAssets(level, levelType);
                var rewardImagesLoadedTask = _assetsManager.CacheRewardImages(gameState);

                // Popup caching is started but not awaited, so it never delays or fails the
                // result. Its errors are logged inside StartCachePopups.
                StartCachePopups();

                // Returns true only after the theme background, the level assets and the reward
                // images have all been cached.
                await Task.WhenAll(new[] { themeBackgroundImageCaching, levelAssetsLoadedTask, rewardImagesLoadedTask });
            }
            catch (Exception exn)
            {
                // Any exception from the loads or the caching turns into a logged warning and a
                // false result. Nothing is rethrown.
                Log.Warn("CacheAssets failed: ", exn);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs as async void, so nothing awaits it. The try/catch is the only place its exceptions
        /// are observed.
        /// </summary>
        private async void StartCachePopups()
        {
            try
            {
                await _assetsManager.CachePopupsResources();
            }
            catch (Exception exn)
            {
                Log.Error("CachePopupsResources failed: ", exn);
            }
        }
    }
}

/*
 * Loads the assets that depend on the game's asset key: scene backgrounds, pick zone item covers,
 * theme backgrounds, the end-game asset and popups. It does this under one per-game dynamic key.
 * Before extracting anything it refreshes the service cache for that key, then runs the five
 * loaders in order, each writing into the mutable assets storage. The load task is memoized, but
 * unlike the config loader a failed result is retried once per caller. A private cancellation
 * source lets Dispose stop further storage writes and makes pending calls return false.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.Common.Loader
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne;
    using BRITEVEX.ElevatorMiniGame.Common.Loader;
    using BRITEVEX.ElevatorMiniGame.Common.Model;
    using BRITEVEX.ElevatorMiniGame.Common.Settings;
    using BRITEVEX.ElevatorMiniGame.Common.Storage;
    using BRITEVEX.DynamicAssets.API;

    internal class ElevatorMiniGameTypeSpecificAssetsLoader : IElevatorMiniGameTypeSpecificAssetsLoader
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ElevatorMiniGameGenericAssetsLoader");

        private readonly IElevatorMiniGameDynamicAssetsSettings _dynamicAssetsSettings;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IElevatorMiniGameDynamicAssetsExtractor _dynamicAssetsExtractor;
        private readonly IElevatorMiniAssetsStorageMutable _assetsStorage;
        private readonly CancellationTokenSource _disposeToken;
        /// <summary>
        /// The current per-game load. A success stays cached, while a failure can be replaced by a
        /// retry task in LoadDynamicGameSpecificAssets.
        /// </summary>
        private Task<bool> _loadAssetsPerHeroTask;

        public ElevatorMiniGameTypeSpecificAssetsLoader(
            IElevatorMiniGameDynamicAssetsSettings dynamicAssetsSettings,
            IDynamicAssetsService dynamicAssetsService,
            IElevatorMiniGameDynamicAssetsExtractor dynamicAssetsExtractor,
            IElevatorMiniAssetsStorageMutable assetsStorage
        )
        {
            _dynamicAssetsSettings = dynamicAssetsSettings;
            _dynamicAssetsService = dynamicAssetsService;
            _dynamicAssetsExtractor = dynamicAssetsExtractor;
            _assetsStorage = assetsStorage;

            _disposeToken = new CancellationTokenSource();
        }

        public void Dispose()
        {
            Log.Info("Dispose ElevatorMiniGameGenericAssetsLoader.");

            _disposeToken.Cancel();
            _disposeToken.Dispose();
        }

        /// <summary>
        /// Refreshes the service cache for the per-game bundle only, without writing anything into
        /// storage.
        /// </summary>
        public async Task<Unit> UpdateAssetsCache(ElevatorMiniGameInfo gameInfo)
        {
            var assetKey = GetAssetKeyPerGameType(gameInfo);
            string[] requiredAssets = { assetKey };

            await _dynamicAssetsService.UpdateAssetsCache(requiredAssets);

            return Unit.Nothing;
        }

        public async Task<bool> LoadDynamicGameSpecificAssets(ElevatorMiniGameInfo gameInfo)
        {
            // A null gameInfo returns false at once and neither starts nor replaces the memoized
            // task.
            if (gameInfo == null)
                return false;
            
            if (_loadAssetsPerHeroTask == null)
                _loadAssetsPerHeroTask = LoadDynamicAssetsPerGameAssetKeyInternal(gameInfo);
            else
            {
                // The task is captured before the await so the method can tell afterwards whether
                // another caller has already replaced it.
                var pendingTask = _loadAssetsPerHeroTask;
                var result = await pendingTask;

                if (_disposeToken.IsCancellationRequested)
                {
                    return false;
                }

                // A successful earlier load is returned as is, and nothing is reloaded.
                if (result)
                {
                    Log.Info("DynamicAssetsPerHero already loaded");
                    return result;
                }

                // The retry starts only if no one replaced the task during the await. For example,
                // two callers both await failed task A; the first sets retry task B, and the
                // second then sees B instead of A and awaits B rather than starting a third load.
                if (_loadAssetsPerHeroTask == pendingTask)
                {
                    Log.Info("DynamicAssetsPerHero preloading failed. Retry.");
                    _loadAssetsPerHeroTask = LoadDynamicAssetsPerGameAssetKeyInternal(gameInfo);
                }
            }

            // Awaits whichever task is current: the new one, the retry, or one that another caller
            // started.
            return await _loadAssetsPerHeroTask;
        }

        public string GetAssetKeyPerGameType(ElevatorMiniGameInfo gameInfo)
        {
            // Without client info the key is string.Empty. Otherwise the settings build it from
            // ClientInfo.AssetKey.
            if (gameInfo?.ClientInfo == null)
                return string.Empty;

            return _dynamicAssetsSettings.GetDynamicAssetsKeyPerGameAssetKey(gameInfo.ClientInfo.AssetKey);
        }
        
        #region LoaderInternal
        /// <summary>
        /// The cache update comes first so that the extractor calls below read the refreshed
        /// per-game bundle. Any exception from either step yields false.
        /// </summary>
        private async Task<bool> LoadDynamicAssetsPerGameAssetKeyInternal(ElevatorMiniGameInfo gameInfo)
        {
            try
            {
                var assetKeyPerGame = GetAssetKeyPerGameType(gameInfo);
                string[] requiredAssets = { assetKeyPerGame };
                var stopToken = _disposeToken.Token;

                await _dynamicAssetsService.UpdateAssetsCache(requiredAssets);

                // Disposal during the cache refresh stops the method here, before any loader runs
                // or writes into storage.
                if (stopToken.IsCancellationRequested)
                {
                    return false;
                }

                // The five loaders run strictly one after another, and each checks the token
                // before its own storage write.
                await LoadBackgroundAssets(assetKeyPerGame, stopToken);
                await LoadPickZoneItemCoverAssets(assetKeyPerGame, stopToken);
                await LoadThemeBgAssets(assetKeyPerGame, stopToken);
                await LoadEndGameAssets(assetKeyPerGame, stopToken);
                await LoadPopupsAssets(assetKeyPerGame, stopToken);

                // This final check makes a load that was cancelled part-way report false, even
                // though the steps before the cancel already wrote to storage.
                if (stopToken.IsCancellationRequested)
                {
                    return false;
                }
            }
            catch (Exception exn)
            {
                Log.Warn("DynamicAssetsPerHero were not loaded:  ", exn);
                return false;
            }

            return true;
        }

        #region loaders
        private async Task<Unit> LoadBackgroundAssets(string assetKey, CancellationToken stopToken)
        {
            var backgroundAsset = await _dynamicAssetsExtractor.GetAssetsWithPrefix(assetKey, _dynamicAssetsSettings.AssetNameBackgroundPrefix, true, stopToken);

            if (stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            _assetsStorage.SetSceneBackgrounds(backgroundAsset);

            return Unit.Nothing;
        }

        private async Task<Unit> LoadPickZoneItemCoverAssets(string assetKey, CancellationToken stopToken)
        {
            var pickZoneItemCoverAsset = await _dynamicAssetsExtractor.GetAssetsWithPrefix(assetKey, _dynamicAssetsSettings.AssetNamePickZoneItemCoverPrefix, true, stopToken);

            if (stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            _assetsStorage.SetPickZoneItemCovers(pickZoneItemCoverAsset);

            return Unit.Nothing;
        }

        private async Task<Unit> LoadThemeBgAssets(string assetKey, CancellationToken stopToken)
        {
            var themeBgAsset = await _dynamicAssetsExtractor.GetAssetsWithPrefix(assetKey, _dynamicAssetsSettings.AssetNameThemeBackgroundPrefix, true, stopToken);

            if (stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            _assetsStorage.SetThemeBackgrounds(themeBgAsset);

            return Unit.Nothing;
        }
        
        /// <summary>
        /// The asset name is the pick zone prefix joined directly to the end-game suffix; for
        /// example, prefix P_ and suffix End give P_End.
        /// </summary>
        private async Task<Unit> LoadEndGameAssets(string assetKey, CancellationToken stopToken)
        {
            var endGameAssetName = _dynamicAssetsSettings.AssetNamePickZonePrefix + _dynamicAssetsSettings.AssetNameEndGameSuffix;
            var endGameAsset = await _dynamicAssetsExtractor.GetDynamicAsset(assetKey, endGameAssetName, stopToken);

            if (stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            // The entry is stored under the suffix alone, not under the full asset name used for
            // the fetch.
            _assetsStorage.SetEndGame(_dynamicAssetsSettings.AssetNameEndGameSuffix, endGameAsset);

            return Unit.Nothing;
        }
        
        /// <summary>
        /// Everything matching the popup prefix is stored in the popups slot, where
        /// CachePopupsResources can use it.
        /// </summary>
        private async Task<Unit> LoadPopupsAssets(string assetKey, CancellationToken stopToken)
        {
            var resourcesAsset = await _dynamicAssetsExtractor.GetAssetsWithPrefix(assetKey, _dynamicAssetsSettings.AssetNamePopupPrefix, true, stopToken);

            if (stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            _assetsStorage.SetPopups(resourcesAsset);

            return Unit.Nothing;
        }
        #endregion
        #endregion
    }
}

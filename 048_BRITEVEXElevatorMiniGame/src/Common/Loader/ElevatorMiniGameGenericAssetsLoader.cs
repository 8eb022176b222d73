/*
 * Loads the prize dynamic-asset key and publishes its pick-zone and inventory reward texts to the
 * mutable assets storage. LoadDynamicAssetsGeneric keeps the load task so repeated callers share
 * it, and it starts a new attempt only after a false result; WhenAllLoaded is the same call. The
 * internal load refreshes the service cache for the prize key, reads each reward group by name
 * prefix through the extractor with the prefix stripped, and stores it. Dispose cancels the token,
 * so pending callers report false.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.ElevatorMiniGame.Common.Configuration;
using BRITEVEX.ElevatorMiniGame.Common.Settings;
using BRITEVEX.ElevatorMiniGame.Common.Storage;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Common.Loader
{
    internal class ElevatorMiniGameGenericAssetsLoader : IElevatorMiniGameGenericAssetsLoader
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ElevatorMiniGameGenericAssetsLoader");
        
        private readonly IElevatorMiniGameDynamicAssetsSettings _dynamicAssetsSettings;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IElevatorMiniGameDynamicAssetsExtractor _dynamicAssetsExtractor;
        private readonly IElevatorMiniAssetsStorageMutable _assetsStorage;

        private readonly CancellationTokenSource _disposeToken;

        /// <summary>
        /// Stays null until the first call and is replaced only by a retry after a false result.
        /// </summary>
        private Task<bool> _loadAssetsGenericTask;
        
        public ElevatorMiniGameGenericAssetsLoader(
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
            Log.Info($"Dispose {nameof(ElevatorMiniGameGenericAssetsLoader)}.");
            
            _disposeToken.Cancel();
            _disposeToken.Dispose();
        }

        /// <summary>
        /// The first call starts the load. Later calls wait for it and retry only when it returned
        /// false. Concurrent callers after a failure share one retry.
        /// </summary>
        public async Task<bool> LoadDynamicAssetsGeneric()
        {
            if (_loadAssetsGenericTask == null)
            {
                // Started without awaiting here; the shared await at the end of the method waits
                // for it.
                _loadAssetsGenericTask = LoadDynamicAssetsGenericInternal();

            }
            else
            {
                // Keeping the awaited reference lets the later comparison tell whether another
                // caller has already replaced the task while this one was waiting.
                var pendingTask = _loadAssetsGenericTask;
                var loaded = await pendingTask;
                if (_disposeToken.IsCancellationRequested)
                {
                    return false;
                }

                if (loaded)
                {
                    Log.Info("DynamicAssetsGeneric already loaded");
                    return loaded;
                }
                
                if (_loadAssetsGenericTask == pendingTask)
                {
                    Log.Info("DynamicAssetsGeneric preloading failed. Retry.");

                    _loadAssetsGenericTask = LoadDynamicAssetsGenericInternal();
                }
            }

            return await _loadAssetsGenericTask;
        }
        
        public Task<bool> WhenAllLoaded()
        {
            return LoadDynamicAssetsGeneric();
        }

        private async Task<bool> LoadDynamicAssetsGenericInternal()
        {
            try
            {
                // Both reward groups are read from this single key.
                var assetKeyPrizes = _dynamicAssetsSettings.GetDynamicAssetsKeyPrizes();
                var assetKeys = new[] {assetKeyPrizes};
                
                var stopToken = _disposeToken.Token;
                // The cache is refreshed before reading names so the extractor sees current
                // assets. This call takes no token, so cancellation is only checked after it
                // returns.
                await _dynamicAssetsService.UpdateAssetsCache(assetKeys);
                
                if (_disposeToken.IsCancellationRequested)
                {
                    return false;
                }
                
                // The two groups load in sequence; an exception in either skips the rest and ends
                // in the catch with false.
                await LoadPickZoneRewardAssets(assetKeyPrizes, stopToken);
                await LoadInventoryRewardAssets(assetKeyPrizes, stopToken);

                // True is returned only when both groups finished without disposal.
                if (stopToken.IsCancellationRequested)
                {
                    return false;
                }
            }
            catch(System.Exception e)
            {
                Log.Warn($"DynamicAssetsGeneric were not loaded:  ", e);
                return false;
            }

            return true;
        }
        
        private async Task<Unit> LoadPickZoneRewardAssets(string assetKey, CancellationToken stopToken)
        {
            var gameAssets = await _dynamicAssetsExtractor.GetAssetsWithPrefix(assetKey, _dynamicAssetsSettings.AssetNamePickZoneRewardPrefix, true, stopToken);
            // The extractor returns null on cancellation, so this check keeps storage from being
            // overwritten with null.
            if (stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            _assetsStorage.SetPickZoneRewards(gameAssets);

            return Unit.Nothing;
        }
        
        private async Task<Unit> LoadInventoryRewardAssets(string assetKey, CancellationToken stopToken)
        {
            var gameAssets = await _dynamicAssetsExtractor.GetAssetsWithPrefix(assetKey, _dynamicAssetsSettings.AssetNameInventoryRewardPrefix, true, stopToken);
            if (stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            _assetsStorage.SetInventoryRewards(gameAssets);
            
            return Unit.Nothing;
        }
    }
}

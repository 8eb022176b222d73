/*
 * Loads the assets that depend on the game's configuration label: scene backgrounds, pick zone
 * item covers, tooltips, and the intro. Each is read through the dynamic assets extractor under a
 * key that combines the client asset key with the configuration label. The results are written
 * into the mutable assets storage. The main background/cover/tooltip load is memoized in one task,
 * while LoadIntro runs each time it is called. A private cancellation source, cancelled by
 * Dispose, makes each step skip its storage write.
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
    using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
    using BRITEVEX.DynamicAssets.API;

    internal class ElevatorMiniGameConfigSpecificAssetsLoader : IElevatorMiniGameConfigSpecificAssetsLoader
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ElevatorMiniGameConfigSpecificAssetsLoader");

        private readonly IElevatorMiniGameDynamicAssetsManager _assetsManager;
        private readonly IElevatorMiniGameDynamicAssetsSettings _dynamicAssetsSettings;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IElevatorMiniGameDynamicAssetsExtractor _dynamicAssetsExtractor;
        private readonly BRITEVEX.ElevatorMiniGame.Common.Storage.IElevatorMiniAssetsStorageMutable _assetsStorage;
        private readonly CancellationTokenSource _disposeToken;
        /// <summary>
        /// Holds the first config load. A failed (false) result is kept as well, so this loader
        /// never retries.
        /// </summary>
        private Task<bool> _loadAssetsPerConfigTask;

        public ElevatorMiniGameConfigSpecificAssetsLoader(
            IElevatorMiniGameDynamicAssetsManager assetsManager,
            IElevatorMiniGameDynamicAssetsSettings dynamicAssetsSettings,
            IDynamicAssetsService dynamicAssetsService,
            IElevatorMiniGameDynamicAssetsExtractor dynamicAssetsExtractor,
            BRITEVEX.ElevatorMiniGame.Common.Storage.IElevatorMiniAssetsStorageMutable assetsStorage
        )
        {
            _assetsManager = assetsManager;
            _dynamicAssetsSettings = dynamicAssetsSettings;
            _dynamicAssetsService = dynamicAssetsService;
            _dynamicAssetsExtractor = dynamicAssetsExtractor;
            _assetsStorage = assetsStorage;

            _disposeToken = new CancellationTokenSource();
        }

        public void Dispose()
        {
            _disposeToken.Cancel();
            _disposeToken.Dispose();
        }

        /// <summary>
        /// Refreshes the service cache for the per-config bundle only.
        /// </summary>
        public async Task<Unit> UpdateAssetsCache(ElevatorMiniGameInfo gameInfo)
        {
            var assetKey = GetAssetKeyPerConfig(gameInfo);
            string[] requiredAssets = { assetKey };

            await _dynamicAssetsService.UpdateAssetsCache(requiredAssets);

            return Unit.Nothing;
        }

        /// <summary>
        /// Only the first call's gameInfo matters. Later calls log whether that load is finished or
        /// still running, and return the same task.
        /// </summary>
        public Task<bool> LoadDynamicConfigSpecificAssets(ElevatorMiniGameInfo gameInfo)
        {
            if (_loadAssetsPerConfigTask == null)
                _loadAssetsPerConfigTask = LoadDynamicAssetsPerConfigInternal(gameInfo);
            else
            {
                if (_loadAssetsPerConfigTask.IsCompleted)
                    Log.Info("DynamicAssetsPerConfig loading already done.");
                else
                    Log.Info("DynamicAssetsPerConfig loading already started.");
            }

            return _loadAssetsPerConfigTask;
        }

        public async Task<Unit> LoadIntro(ElevatorMiniGameInfo gameInfo)
        {
            // Missing level info only logs an error. The method still completes normally with
            // Unit, without loading the intro.
            if (gameInfo?.LevelsInfo == null)
            {
                Log.Error("Can not load assets: Game were not loaded");
                return Unit.Nothing;
            }

            // The token is captured once, so the check after LoadIntroAssets reflects a Dispose
            // that happened during the load.
            var stopToken = _disposeToken.Token;
            var assetKey = GetAssetKeyPerConfig(gameInfo);

            await LoadIntroAssets(assetKey, stopToken);
            if (stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            // The intro image is cached only after the intro asset has been stored.
            await _assetsManager.CacheIntroImage();

            return Unit.Nothing;
        }

        /// <summary>
        /// Only ClientInfo is null-checked, so gameInfo itself must be non-null.
        /// </summary>
        public string GetAssetKeyPerConfig(ElevatorMiniGameInfo gameInfo)
        {
            // A blank client asset key gives string.Empty, and no label lookup is done.
            if (string.IsNullOrWhiteSpace(gameInfo.ClientInfo?.AssetKey))
            {
                Log.Warn("GetAssetKeyPerConfig : Asset key is null or empty.");
                return string.Empty;
            }

            var configLabel = gameInfo.ClientInfo?.ConfigLabel;
            // If the label is blank, the settings default is used, so the key is still built from
            // the asset key and a label.
            if (string.IsNullOrWhiteSpace(configLabel))
            {
                Log.Warn("Missing configuration label! Switched to default.");
                configLabel = _dynamicAssetsSettings.AssetKeyDefaultConfigLabel;
            }

            var assetKey = _dynamicAssetsSettings.GetDynamicAssetsKeyPerConfiguration(gameInfo.ClientInfo.AssetKey, configLabel);
            return assetKey;
        }

        /// <summary>
        /// The three loads run one after another in a fixed order, all under the same per-config
        /// key. Any exception turns the result into false.
        /// </summary>
        private async Task<bool> LoadDynamicAssetsPerConfigInternal(ElevatorMiniGameInfo gameInfo)
        {
            if (gameInfo?.LevelsInfo == null)
            {
                Log.Error("Can not load assets: Game were not loaded");
                return false;
            }

            try
            {
                var stopToken = _disposeToken.Token;
                var assetKeyPerConfiguration = GetAssetKeyPerConfig(gameInfo);

                await LoadBackgroundAssetsPerConfig(assetKeyPerConfiguration, stopToken);
                await LoadPickZoneItemCoverAssetsPerConfig(assetKeyPerConfiguration, stopToken);
                await LoadTooltipAssetsPerConfig(assetKeyPerConfiguration, stopToken);
            }
            catch (Exception exn)
            {
                Log.Warn("DynamicAssetsPerConfig were not loaded:  ", exn);
                return false;
            }

            return true;
        }

        #region loaders
        /// <summary>
        /// The true argument and the prefix are passed to GetAssetsWithPrefix as they are. The
        /// matching assets are stored as the per-config scene backgrounds.
        /// </summary>
        private async Task<Unit> LoadBackgroundAssetsPerConfig(string assetKey, CancellationToken stopToken)
        {
            var backgroundAsset = await _dynamicAssetsExtractor.GetAssetsWithPrefix(assetKey, _dynamicAssetsSettings.AssetNameBackgroundPrefix, true, stopToken);

            // Once cancellation is requested the fetched assets are dropped, so storage keeps its
            // previous backgrounds.
            if (stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            _assetsStorage.SetSceneBackgroundsPerConfig(backgroundAsset);

            return Unit.Nothing;
        }

        private async Task<Unit> LoadPickZoneItemCoverAssetsPerConfig(string assetKey, CancellationToken stopToken)
        {
            var pickZoneItemCoverAsset = await _dynamicAssetsExtractor.GetAssetsWithPrefix(assetKey, _dynamicAssetsSettings.AssetNamePickZoneItemCoverPrefix, true, stopToken);

            if (stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            _assetsStorage.SetPickZoneItemCoversPerConfig(pickZoneItemCoverAsset);

            return Unit.Nothing;
        }

        /// <summary>
        /// Same pattern as the other prefix loaders, but it fills the per-config tooltip slot.
        /// </summary>
        private async Task<Unit> LoadTooltipAssetsPerConfig(string assetKey, CancellationToken stopToken)
        {
            var tooltipAsset = await _dynamicAssetsExtractor.GetAssetsWithPrefix(assetKey, _dynamicAssetsSettings.AssetNameTooltipPrefix, true, stopToken);

            if (stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            _assetsStorage.SetTooltipsPerConfig(tooltipAsset);

            return Unit.Nothing;
        }

        /// <summary>
        /// Unlike the prefix loaders, this fetches a single asset by its exact intro name and
        /// stores it with SetIntro.
        /// </summary>
        private async Task<Unit> LoadIntroAssets(string assetKey, CancellationToken stopToken)
        {
            var introAssetName = _dynamicAssetsSettings.AssetNameIntro;
            var introAsset = await _dynamicAssetsExtractor.GetDynamicAsset(assetKey, introAssetName, stopToken);

            if (stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            _assetsStorage.SetIntro(introAsset);
            return Unit.Nothing;
        }
        #endregion
    }
}

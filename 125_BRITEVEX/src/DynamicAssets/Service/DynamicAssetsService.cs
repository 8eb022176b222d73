/*
 * Serves dynamic assets by id set and name, keeping a local cache in step with the server. Every
 * read that needs content first calls RefreshStorageIfNeeded, which drops invalid ids, fetches the
 * packs to load, builds models and stores one entry per requested id in the shared cache storage.
 * Lookups then read that storage. Typed content comes from the first provider whose CanProvide
 * accepts the asset. With fullOffLine set, or when the API call fails, the fetched list is empty,
 * so the requested ids are stored without a model.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Linq.Extras;
using SF.Common.Env;
using SF.Common.Screen;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.DynamicAssets.API.Dto;
using BRITEVEX.DynamicAssets.Model;
using BRITEVEX.DynamicAssets.Provider;
using XLog;
// ReSharper disable HeapView.DelegateAllocation
// ReSharper disable HeapView.ClosureAllocation
// ReSharper disable HeapView.PossibleBoxingAllocation
// ReSharper disable LoopCanBePartlyConvertedToQuery
// ReSharper disable PossibleMultipleEnumeration

namespace BRITEVEX.DynamicAssets.Service
{
    public class DynamicAssetsService : IDynamicAssetsService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DynamicAssetsService));

        private readonly IDynamicAssetsApi _api;
        private readonly DynamicAssetsModelBuilder _builder;
        private readonly DynamicAssetsCachedStorage _cacheStorage;
        private readonly IDynamicAssetsContentProvider[] _providers;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly ScreenSettings _screenSettings;
        private readonly IDeviceInfo _deviceInfo;
        /// <summary>
        /// When true, GetAssetsList skips the API and returns an empty list, so refreshes store
        /// empty entries.
        /// </summary>
        private readonly bool _fullOffLine;

        public DynamicAssetsService(IDynamicAssetsApi api, DynamicAssetsModelBuilder builder, 
            DynamicAssetsCachedStorage cacheStorage, IDynamicAssetsContentProvider[] providers,
            IExecutionStrategies executionStrategies, ScreenSettings screenSettings, IDeviceInfo deviceInfo, 
            bool fullOffLine)
        {
            _api = api;
            _builder = builder;
            _cacheStorage = cacheStorage;
            _providers = providers;
            _executionStrategies = executionStrategies;
            _screenSettings = screenSettings;
            _deviceInfo = deviceInfo;
            _fullOffLine = fullOffLine;
        }

        /// <summary>
        /// The cache storage passed in is disposed with this service, so it should not be used by
        /// anything that outlives it.
        /// </summary>
        public void Dispose()
        {
            _cacheStorage.Dispose();
        }

        /// <summary>
        /// Reloads every valid id from the server even when it is already cached, replacing its
        /// entry.
        /// </summary>
        public Task UpdateAssetsCache(string[] assetsIds)
        {
            return RefreshStorageIfNeeded(assetsIds, false);
        }

        /// <summary>
        /// Loads only the ids the cache reports as missing, and does nothing when all are present.
        /// </summary>
        public Task UpdateAssetsCacheIfNeeded(string[] assetsIds)
        {
            return RefreshStorageIfNeeded(assetsIds);
        }

        public async Task<DynamicAssetsType> GetAssetType(string[] assetsId, string assetName)
        {
            // An unknown name, or an id set with no stored model, maps to None rather than
            // throwing.
            await RefreshStorageIfNeeded(assetsId);

            return _cacheStorage.GetByName(assetsId, assetName)?.Type ?? DynamicAssetsType.None;
        }

        public Task<T> GetAsset<T>(string[] assetsIds, string assetName, CancellationToken token) where T : class
        {
            return GetAssetsInternal<T>(assetsIds, assetName, token, false);
        }

        public Task<T> GetAssetWithCache<T>(string[] assetsIds, string assetName, CancellationToken token) where T : class
        {
            return GetAssetsInternal<T>(assetsIds, assetName, token, true);
        }

        public bool CheckIfCached(string[] assetsIds)
        {
            return _cacheStorage.CheckIfCached(assetsIds);
        }

        /// <summary>
        /// Reads the cache only and never triggers a load. It returns an empty array unless
        /// CheckIfCached reports true for the whole set.
        /// </summary>
        public string[] GetAssetNames(string[] assetIds)
        {
            if (!CheckIfCached(assetIds))
            {
                return new string[0];
            }
            return _cacheStorage.GetAssetNames(assetIds);
        }

        private async Task<T> GetAssetsInternal<T>(string[] assetsIds, string assetName, CancellationToken token, bool withCache)
            where T: class
        {
            await RefreshStorageIfNeeded(assetsIds, withCache);

            // Cancellation is checked once, after the refresh. For a class T, default is null. The
            // token is then passed on to the provider.
            if (token.IsCancellationRequested)
                return default;

            var asset = _cacheStorage.GetByName(assetsIds, assetName);
            if (asset != null)
            {
                // Only the first provider whose CanProvide accepts is used. Any throw from Provide
                // is logged, and null is returned without trying later providers. This includes an
                // InvalidCastException from the (T) cast when the provider returns another type.
                foreach (var provider in _providers)
                {
                    if (provider.CanProvide(typeof(T), asset))
                    {
                        try
                        {
                            return (T)(await provider.Provide(typeof(T), asset, token));
                        }
                        catch (Exception e)
                        {
                            Log.Error($"Can't provide content for asset '{asset.Name}'", e);
                        }

                        break;
                    }
                }
            }
            else
            {
                Log.Warn($"Can't find asset with name {assetName}");
            }

            return default;
        }

        private async Task RefreshStorageIfNeeded(string[] ids, bool withCache = true)
        {
            // A null ids array throws ArgumentNullException here. Invalid ids are silently
            // dropped, and an all-invalid set does nothing.
            var validatedIds = ids.Where(id => AssetIdValidationModel.IsValid(id)).ToArray();
            if (validatedIds.Length == 0)
            {
                return;
            }

            var nonCachedAssets = _cacheStorage.GetNonCached(validatedIds);
            // Example: with withCache true and ids {a, b}, where a is cached, only {b} is loaded;
            // if both are cached, nothing is fetched. With withCache false, {a, b} are both
            // fetched again.
            if (!withCache || !nonCachedAssets.IsNullOrEmpty())
            {
                var assetsToLoad = withCache ? nonCachedAssets : validatedIds;
                
                Log.Info($"Requesting list of assets for {string.Join(",", assetsToLoad)} from server");

                var assets = await GetAssetsList(assetsToLoad);
                var assetModelsArray = _builder.Build(assets);

                // Each id maps to the first built model with an equal Id, or to null when the
                // server returned none for it. Ids must be distinct, since ToDictionary throws on
                // a repeated key.
                var dynamicAssetsPackModels = assetsToLoad.ToDictionary(id => id,
                    id => assetModelsArray.FirstOrDefault(model => model.Id == id));
                
                _cacheStorage.Store(dynamicAssetsPackModels);

                // The store happens before this warning, so an empty or failed response still
                // records an entry for every requested id.
                if (assets.Length == 0)
                {
                    Log.Warn("Assets list is empty");
                }
            }
        }

        private Task<AssetPackDto[]> GetAssetsList(string[] assetsIds)
        {
            var ids = assetsIds.Where(id=>AssetIdValidationModel.IsValid(id)).ToArray();
            if (_fullOffLine || ids.Length == 0)
            {
                return Task.FromResult(Array<AssetPackDto>.Empty);
            }

            // The call sends the screen height, the screen ratio, the platform type and the
            // application version. The execution strategy catches any exception, logs it through
            // LogException and yields an empty array, so the awaiting refresh continues instead of
            // faulting.
            return Exec.AsyncBlock(() =>
                    _api.GetAssets(ids, _screenSettings.ResolutionHeight, _screenSettings.ScreenRatio.Ratio,
                        _deviceInfo.ServerPlatformType, _deviceInfo.ApplicationVersion))
                .With(func => _executionStrategies.ExecuteOnException<Exception, AssetPackDto[]>(func, LogException, defaultValue: Array<AssetPackDto>.Empty))
                .Build();
        }

        private static Task LogException(Exception exception)
        {
            Log.Error("Failed to get Dynamic assets list", exception);
            return TaskUtils.CompletedTask;
        }
    }
}

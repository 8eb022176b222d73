/*
 * Loads the media assets for a set of SKUs and stores the fetched streams. Load starts the
 * dynamic-assets cache update only on its first call and reuses that task afterwards, whatever
 * asset key later calls pass. The per-SKU fetches run after the cache update, alongside the
 * "sku_all" remote request, and Load returns that request's bool result. Each non-null stream is
 * registered in the storage given to WithStorage, so the storage has to be set before any fetch
 * completes.
 */
using System.IO;
using Monosyne;
using Monosyne.Common;
using SF.Common;
using BRITEVEX.DynamicAssets.API;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.Assets.Storage;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;

namespace BRITEVEX.SkuHandler.Assets
{
    public class SkuAssetsHandler
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly SkuDynamicAssetsFormatter _assetsFormatter;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private SkuDynamicAssetsStorage _storage;

        private Task _cacheTask;

        public SkuAssetsHandler(IRemoteAssetsHandler assetsHandler, SkuDynamicAssetsFormatter assetsFormatter,
            IDynamicAssetsService dynamicAssetsService)
        {
            _assetsHandler = assetsHandler;
            _assetsFormatter = assetsFormatter;
            _dynamicAssetsService = dynamicAssetsService;
        }

        public void WithStorage(SkuDynamicAssetsStorage storage)
        {
            _storage = storage;
        }

        public async Task<bool> Load<T>(T[] skus, string customAssetKey, CancellationToken token) where T : SkuModel
        {
            // A null or empty custom key falls back to SkuSettings.AssetKey.
            var assetKey = customAssetKey.IsNullOrEmpty() ? SkuSettings.AssetKey : customAssetKey;
            if (_cacheTask == null)
            {
                _cacheTask = _dynamicAssetsService.UpdateAssetsCacheIfNeeded(assetKey);
            }

            // This task is not awaited yet, so the fetches run while the remote request is in
            // flight.
            var dynamicAssetsTask = _cacheTask.ThenAsync(() => RunDynamicAssetsTasks(skus, assetKey, token), token);
            var result = await _assetsHandler.RequestAndWait("sku_all", token);

            // When the token is cancelled, Load returns the remote result without waiting for the
            // fetches.
            if (!token.IsCancellationRequested)
            {
                await dynamicAssetsTask;
            }

            return result;
        }

        /// <summary>
        /// One fetch is made per distinct formatted key. Duplicate formatted keys are fetched once.
        /// </summary>
        private Task RunDynamicAssetsTasks<T>(T[] skus, string assetKey, CancellationToken token) where T : SkuModel
        {
            var mediaAssets = skus.Select(r => _assetsFormatter.FormatRewardSku(r)).Distinct().ToArray();
            var dynamicAssetsTasks = new List<Task>();

            foreach (var mediaAsset in mediaAssets)
            {
                dynamicAssetsTasks.Add(_dynamicAssetsService.GetAssetWithCache<Stream>(assetKey, mediaAsset, token)
                    .Then(s => { TryRegisterAsset(s, mediaAsset); }, token));
            }

            return Task.WhenAll(dynamicAssetsTasks);
        }

        /// <summary>
        /// A null stream is skipped, and the storage ignores any key that was already registered.
        /// </summary>
        private void TryRegisterAsset(Stream s, string mediaAsset)
        {
            if (s != null)
            {
                _storage.Register(mediaAsset, s);
            }
        }
    }
}

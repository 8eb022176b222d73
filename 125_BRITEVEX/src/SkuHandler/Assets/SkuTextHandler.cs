/*
 * Loads the dynamic text strings for a set of SKUs into the storage set by WithStorage, which must
 * be assigned before the fetches complete. As in the media handler, the cache update is started
 * only on the first Load and reused afterwards. Here Load awaits the fetches chained after it and
 * completes with Unit, with no separate remote request.
 */
using Monosyne;
using Monosyne.Common;
using SF.Common;
using BRITEVEX.DynamicAssets.API;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.Assets.Storage;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;

namespace BRITEVEX.SkuHandler.Assets
{
    public class SkuTextHandler
    {
        private readonly SkuDynamicAssetsFormatter _assetsFormatter;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private SkuDynamicTextStorage _storage;

        private Task _cacheTask;

        public SkuTextHandler(SkuDynamicAssetsFormatter assetsFormatter,
            IDynamicAssetsService dynamicAssetsService)
        {
            _assetsFormatter = assetsFormatter;
            _dynamicAssetsService = dynamicAssetsService;
        }

        public void WithStorage(SkuDynamicTextStorage storage)
        {
            _storage = storage;
        }

        public async Task<Unit> Load<T>(T[] skus, string customAssetKey, CancellationToken token) where T : SkuModel
        {
            var assetKey = customAssetKey.IsNullOrEmpty() ? SkuSettings.AssetKey : customAssetKey;
            if (_cacheTask == null)
            {
                _cacheTask = _dynamicAssetsService.UpdateAssetsCacheIfNeeded(assetKey);
            }

            // Unlike the media handler, no cancellation check guards this await.
            return await _cacheTask.ThenAsync(() => RunDynamicAssetsTasks(skus, assetKey, token), token);
        }

        private Task RunDynamicAssetsTasks<T>(T[] skus, string assetKey, CancellationToken token) where T : SkuModel
        {
            var dynamicAssetsTasks = new List<Task>();

            // Distinct makes SKUs that format to the same text key share one fetch.
            var textAssets = skus.Select(r => _assetsFormatter.FormatTextSku(r)).Distinct().ToArray();

            foreach (var textAsset in textAssets)
            {
                dynamicAssetsTasks.Add(_dynamicAssetsService.GetAssetWithCache<string>(assetKey, textAsset, token)
                    .Then(s => { TryRegisterAsset(s, textAsset); }, token));
            }

            return Task.WhenAll(dynamicAssetsTasks);
        }

        /// <summary>
        /// Null strings are not registered, so a missing text adds no entry to the storage.
        /// </summary>
        private void TryRegisterAsset(string s, string mediaAsset)
        {
            if (s != null)
            {
                _storage.Register(mediaAsset, s);
            }
        }
    }
}

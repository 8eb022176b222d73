/*
 * Reads text assets under one dynamic-asset key from the dynamic assets service. GetDynamicAsset
 * returns a single named asset, but only when the key is already cached; otherwise it returns null
 * with a warning. GetAssetsWithPrefix picks every asset name under the key that starts with a
 * prefix and fetches them in one call. It can also strip that prefix from the returned keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XLog;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.ElevatorMiniGame.Common.Loader
{
    internal class ElevatorMiniGameDynamicAssetsExtractor : IElevatorMiniGameDynamicAssetsExtractor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ElevatorMiniGameDynamicAssetsExtractor");

        private readonly IDynamicAssetsService _dynamicAssetsService;
        
        
        public ElevatorMiniGameDynamicAssetsExtractor(IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
        }

        public async Task<string> GetDynamicAsset(string assetKey, string assetName, CancellationToken stopToken)
        {
            // This method never downloads; the key must already be cached, or the caller gets
            // null.
            if (!_dynamicAssetsService.CheckIfCached(new [] {assetKey}))
            {
                Log.Warn($"Missing {assetKey} asset were not loaded.");
                return null;
            }

            var assetTextDict = await _dynamicAssetsService.GetTextAssetWithCache(assetKey, assetName, stopToken);
            return assetTextDict;
        }

        public async Task<Dictionary<string, string>> GetAssetsWithPrefix(string assetKey, string assetsNamePrefix, bool cutKeyPrefix, CancellationToken stopToken)
        {
            var allAssetbleNames = _dynamicAssetsService.GetAssetNames(new []{assetKey});
            // StartsWith with a plain string argument compares culture-sensitively, and an empty
            // prefix selects every name.
            var assetNames = allAssetbleNames
                .Where(x => x.StartsWith(assetsNamePrefix))
                .ToArray();
            var assetsDict = await _dynamicAssetsService.GetTextAssetsWithCache(assetKey, assetNames, stopToken, true);

            if (cutKeyPrefix)
            {
                // Only the prefix-stripping path turns cancellation into null; without stripping,
                // the service's dictionary is returned as it is.
                if (stopToken.IsCancellationRequested)
                {
                    return null;
                }
                
                return NormilizeAssetsKeys(assetsDict, assetsNamePrefix);
            }
            
            return assetsDict;
        }

        /// <summary>
        /// Removes the prefix length from the start of each key, e.g. prefix "reward_" turns
        /// "reward_gold" into "gold". This relies on every key starting with the prefix, which the
        /// name filter guarantees.
        /// </summary>
        private Dictionary<string, string> NormilizeAssetsKeys(Dictionary<string, string> originalAssets, string assetsNamePrefix)
        {
            var normilizedAssetsDict = new Dictionary<string, string>();
            var assetPrefixLength = assetsNamePrefix.Length;
            
            foreach (var pair in originalAssets)
            {
                var normilizedKey = pair.Key.Remove(0, assetPrefixLength);
                normilizedAssetsDict[normilizedKey] = pair.Value;
            }

            return normilizedAssetsDict;
        }
    }
}

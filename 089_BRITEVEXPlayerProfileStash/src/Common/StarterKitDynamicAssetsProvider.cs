/*
 * Resolves starter kit image URLs through the dynamic assets service and caches them by asset name
 * for synchronous lookup. PreloadAssets fetches each name in turn and stores the result.
 * GetUrlByAssetName reads only the cache and returns null for names never stored.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.PlayerProfile.Stash.Common
{
    public class StarterKitDynamicAssetsProvider
    {
        private readonly IDynamicAssetsService _dynamicAssetsService;
        /// <summary>
        /// Keyed by asset name alone, so a later preload of the same name under another asset id
        /// overwrites the earlier URL.
        /// </summary>
        private readonly Dictionary<string, string> _urlsMap = new Dictionary<string, string>();

        public StarterKitDynamicAssetsProvider(IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
        }
    
        public async Task<Unit> PreloadAssets(string assetId, string[] assetNames, CancellationToken cancellationToken)
        {
            foreach (string assetName in assetNames)
            {
                string imageUrl = await GetUrl(assetId, assetName, cancellationToken);
                // Names are fetched one at a time. A result is stored only if the token is not
                // cancelled and both the URL and the name are non-empty.
                if (!cancellationToken.IsCancellationRequested && !imageUrl.IsNullOrEmpty() && !assetName.IsNullOrEmpty())
                {
                    _urlsMap[assetName] = imageUrl;
                }
            }

            return Unit.Nothing;
        }

        public string GetUrlByAssetName(string assetName)
        {
            _urlsMap.TryGetValue(assetName, out string url);

            return url;
        }

        private async Task<string> GetUrl(string assetId, string assetName, CancellationToken cancellationToken)
        {
            return await _dynamicAssetsService.GetAssetWithCache<string>(new [] { assetId }, assetName, cancellationToken);
        }
    }
}

/*
 * Resolves icon URLs for a list of asset names inside the SKU icon asset that the config provider
 * maps to a hunt. It starts every fetch at once and then waits for all of them together.
 */
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.XHunt.Common.Config;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common;

namespace BRITEVEX.XHunt.Common.Service
{
    public class XHuntCustomSkuAssetProvider : IXHuntCustomSkuAssetProvider
    {
        private readonly IDynamicAssetsService      _assetsService;
        private readonly IXHuntConfigProvider       _configProvider;

        public XHuntCustomSkuAssetProvider(IDynamicAssetsService assetsService, IXHuntConfigProvider configProvider)
        {
            _assetsService = assetsService;
            _configProvider = configProvider;
        }

        public async Task<string[]> GetSkuIconUrls(string huntId, string[] assetNames, CancellationToken cancellationToken = default)
        {
            var assetKey = _configProvider.GetSkuIconsAssetId(huntId);
            // Task.WhenAll keeps input order, so result i belongs to assetNames[i]. A null name
            // gives null without any request, and an empty array gives an empty result.
            return await Task.WhenAll(assetNames.Select(an =>
                an != null ? Observable
                    .FromAsync(() => _assetsService.GetMediaUrlAssetWithCache(assetKey, an, cancellationToken))
                    .Catch(_ => { }, null, cancellationToken) : Task.FromResult((string)null)));
        }

    }
}

/*
 * Resolves sku icon urls for a hunt from asset names, asynchronously, with an optional
 * cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Common.Service
{
    public interface IXHuntCustomSkuAssetProvider
    {
        Task<string[]> GetSkuIconUrls(string huntId, string[] assetNames, CancellationToken cancellationToken = default);
    }
}

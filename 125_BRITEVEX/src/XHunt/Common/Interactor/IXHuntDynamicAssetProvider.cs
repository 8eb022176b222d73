/*
 * Initializes dynamic assets for an asset id, either with a cache or for listed asset names,
 * reporting success as a bool, and looks up images by asset name.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.Common.Interactor
{
    public interface IXHuntDynamicAssetProvider
    {
        Task<bool> InitializeAssetsWithCache(string assetId, CancellationToken cancellationToken);

        Task<bool> InitializeAssets(string assetId, string[] assetNames, CancellationToken cancellationToken);

        SpriteFrameSheet GetImage(string assetName);
    }
}

/*
 * Supplies trade container settings: an enabled flag, the enabled game features and an asset tag
 * per feature, plus item and container assets loaded asynchronously.
 */
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.Model.Trade;
using System.Threading.Tasks;

namespace BRITEVEX.Wall.Config
{
    public interface IWallTradeContainerInfoProvider
    {
        bool IsTradeContainerEnabled { get; }
        GameFeature[] EnabledFeatures { get; }
        Task<WallTradeItemAssetsModel> GetItemAssets(string assetId);
        Task<WallTradeContainerAssetsModel> GetContainerAssets();
        string GetAssetTag(GameFeature feature);
    }
}

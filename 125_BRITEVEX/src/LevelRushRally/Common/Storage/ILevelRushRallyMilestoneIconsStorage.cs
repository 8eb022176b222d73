/*
 * Pairs lookup of an asset by name with a mutable extension that adds SetAsset;
 * ILevelRushRallyMilestoneIconsProvider declares the same lookup signature.
 */
using BRITEVEX.LevelRushRally.API.DynamicAssets;

namespace BRITEVEX.LevelRushRally.Common.Storage
{
    public interface ILevelRushRallyMilestoneIconsStorage
    {
        IAssetInfo GetAsset(string assetName);
    }

    public interface ILevelRushRallyMilestoneIconsStorageMutable : ILevelRushRallyMilestoneIconsStorage
    {
        void SetAsset(IAssetInfo assets);
    }
}

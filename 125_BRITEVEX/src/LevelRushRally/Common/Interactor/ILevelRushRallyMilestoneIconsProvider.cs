/*
 * Looks up a milestone icon asset by name.
 */
using BRITEVEX.LevelRushRally.API.DynamicAssets;

namespace BRITEVEX.LevelRushRally.Common.Interactor
{
    public interface ILevelRushRallyMilestoneIconsProvider
    {
        IAssetInfo GetAsset(string assetName);
    }
}

/*
 * Gives the rewards feature its asset entry: the collect popup tag, with empty lists of asset keys
 * and image keys.
 */
namespace BRITEVEX.Dashes.Rewards.Assets
{
    using BRITEVEX.Dashes.Common.Assets;

    public class DashesRewardsAssetsConfiguration : IDashesAssetsConfiguration
    {
        public DashesFeatureAsset Asset { get; } = DashesFeatureAsset.Rewards;
        public string AssetTag { get; } = DashesRewardsAssetsTags.CollectPopup;
        public string[] AssetKeys { get; } = { };

        public string[] AssetImageKeys { get; } = { };
    }
}

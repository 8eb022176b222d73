/*
 * Naming settings for dynamic assets: fixed names and name prefixes, plus methods that build
 * dynamic asset keys from a per-game asset key and, in one case, a configuration tag.
 */
namespace BRITEVEX.ElevatorMiniGame.Common.Settings
{
    internal interface IElevatorMiniGameDynamicAssetsSettings
    {
        string AssetKeyDefaultConfigLabel { get; }
        string AssetNameIntro { get; }
        string AssetNameEndGameSuffix { get; }
        string AssetNameThemeBackgroundPrefix { get; }
        string AssetNameBackgroundPrefix { get; }
        string AssetNamePickZonePrefix { get; }
        string AssetNamePickZoneRewardPrefix { get; }
        string AssetNamePickZoneItemCoverPrefix { get; }
        string AssetNameInventoryRewardPrefix { get; }
        string AssetNameTooltipPrefix { get; }
        string AssetNamePopupPrefix { get; }

        string GetDynamicAssetsKeyPrizes();
        string GetDynamicAssetsKeyPerGameAssetKey(string assetKey);
        /// <summary>
        /// Works like the per-game key method but also takes a configuration tag, so the resulting
        /// key can differ for each configuration.
        /// </summary>
        string GetDynamicAssetsKeyPerConfiguration(string assetKey, string configurationTag);
        string GetDynamicAssetsKeyFeatureInfo(string assetKey);

    }
}

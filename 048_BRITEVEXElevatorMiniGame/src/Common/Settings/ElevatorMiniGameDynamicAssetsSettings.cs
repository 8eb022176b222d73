/*
 * Builds the string keys and asset-name prefixes used for dynamically loaded mini-game assets.
 * Each key builder prepends the shared private prefix, so
 * GetDynamicAssetsKeyPerConfiguration("abc", "default") yields "slotoshow_abc_default", and
 * GetDynamicAssetsKeyFeatureInfo puts "feature_info_" in front of that prefix.
 */
namespace BRITEVEX.ElevatorMiniGame.Common.Settings
{
	internal class ElevatorMiniGameDynamicAssetsSettings : IElevatorMiniGameDynamicAssetsSettings
	{
		private const string AssetsKeyPrefix = "slotoshow_";

		/// <summary>
		/// Config label that can be passed to GetDynamicAssetsKeyPerConfiguration to build a
		/// configuration key.
		/// </summary>
		public string AssetKeyDefaultConfigLabel { get; } = "default";
		public string AssetNameIntro { get; } = "intro";
		public string AssetNameEndGameSuffix { get; } = "end_game";
		public string AssetNameThemeBackgroundPrefix { get; } = "theme_bg_";

		public string AssetNameBackgroundPrefix { get; } = "scene_bg_";

		public string AssetNamePickZonePrefix { get; } = "pickzone_reward_";
		public string AssetNamePickZoneRewardPrefix { get; } = "pickzone_reward_";
		public string AssetNamePickZoneItemCoverPrefix { get; } = "pickzone_item_cover_";
		public string AssetNameInventoryRewardPrefix { get; } = "inventory_reward_";
		public string AssetNameTooltipPrefix { get; } = "tooltip_";
		public string AssetNamePopupPrefix { get; } = "popup_";
		
		private const string AssetsKeyPrizesSuffix = "prizes";

		/// <summary>
		/// Result is the same fixed key on every call.
		/// </summary>
		public string GetDynamicAssetsKeyPrizes()
		{
			return AssetsKeyPrefix+AssetsKeyPrizesSuffix;
		}

		public string GetDynamicAssetsKeyPerGameAssetKey(string assetKey)
		{
			return AssetsKeyPrefix + assetKey;
		}

		/// <summary>
		/// The asset key and label are joined with an underscore and are not checked, so null or
		/// empty parts just drop out of the string.
		/// </summary>
		public string GetDynamicAssetsKeyPerConfiguration(string assetKey, string configLabel)
		{
			return AssetsKeyPrefix+assetKey+"_"+configLabel;
		}

		public string GetDynamicAssetsKeyFeatureInfo(string assetKey)
		{
			return "feature_info_"+AssetsKeyPrefix+assetKey;
		}
	}
}

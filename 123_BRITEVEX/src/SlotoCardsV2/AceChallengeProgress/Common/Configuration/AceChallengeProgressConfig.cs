/*
 * Supplies the progress feature's settings. The album id list is read from dynamic config once, in
 * the constructor, and the asset tag and name prefixes are fixed strings.
 */
using DynamicConfig;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Common.Configuration
{
	internal class AceChallengeProgressConfig : IAceChallengeProgressConfig
	{
		public AceChallengeProgressConfig(IDynamicConfig dynamicConfig)
		{
			AlbumsWithAceChallengeIndication = dynamicConfig.GetArrayOf<int>("collectibles:albums_with_ace_challenge_indication");
		}

		public int[] AlbumsWithAceChallengeIndication { get; }
		public string AssetsTag => "ace_challenge_progress";
		public string AssetKeyPrefix => "ace_challenge_";
		public string AssetNameMilestonePrefix => "milestone_";

		/// <summary>
		/// Example: album 7 gives the key "ace_challenge_7".
		/// </summary>
		public string GetAceChallengeAssetKey(int albumId)
		{
			return $"{AssetKeyPrefix}{albumId}";
		}

		/// <summary>
		/// Example: milestone 2 gives "milestone_2", the form of name that loading keeps from the
		/// dynamic assets.
		/// </summary>
		public string GetMilestoneAssetName(int milestone)
		{
			return $"{AssetNameMilestonePrefix}{milestone}";
		}
	}
}

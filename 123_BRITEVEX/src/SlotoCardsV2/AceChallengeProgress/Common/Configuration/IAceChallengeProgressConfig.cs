/*
 * Configuration for ace challenge progress: the album ids that show the indication, the asset tag
 * and prefixes, and asset lookups by album and by milestone.
 */
namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Common.Configuration
{
	internal interface IAceChallengeProgressConfig
	{
		int[] AlbumsWithAceChallengeIndication { get; }
		string AssetsTag { get; }
		string AssetKeyPrefix { get; }
		string AssetNameMilestonePrefix { get; }
		string GetAceChallengeAssetKey(int albumId);
		string GetMilestoneAssetName(int milestone);
	}
}

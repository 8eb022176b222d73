/*
 * Pairs a DashesFeatureAsset with its tag string and two arrays of keys, plain ones and image
 * ones.
 */
namespace BRITEVEX.Dashes.Common.Assets
{
	public interface IDashesAssetsConfiguration
	{
		DashesFeatureAsset Asset { get; }
		string AssetTag { get; }
		string[] AssetKeys { get; }
		string[] AssetImageKeys { get; }
	}
}

/*
 * Exposes a single read-only string, CommonAsset.
 */
namespace BRITEVEX.Dashes.Common.Settings
{
	public interface IDashesSettings
	{
		string CommonAsset { get; }
	}
}

/*
 * Lists the three sub-features; DashesBar is 0 and so the default value.
 */
namespace BRITEVEX.Dashes.Common
{
	public enum DashesSubFeatureType
	{
		DashesBar,
		DashesRegularChallenges,
		DashesSuperChallenges
	}
}

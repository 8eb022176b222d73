/*
 * Holds two different feature name strings, one for time challenges and one for dashes, so they
 * cannot stand in for each other.
 */
namespace BRITEVEX.Dashes.SuperChallenges
{
	public static class DashesSuperChallengesFeatureName
	{
		public const string TimeSuperChallenges = "super-dash";
		public const string DashesSuperChallenge = "super";
	}
}

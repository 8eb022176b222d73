/*
 * Holds the single feature name string for contributive bonus code.
 */
namespace BRITEVEX.ContributiveBonus
{
	public class ContributiveBonusConstants
	{
		public const string FeatureName = "ContributiveBonus";
	}
}

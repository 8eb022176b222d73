/*
 * Two states; Blocked is 0 and the default, and Active is 1.
 */
namespace BRITEVEX.Dashes.SuperChallenges.Api.Dto
{
	public enum DashesSuperChallengesStatus
	{
		Blocked,
		Active
	}
}

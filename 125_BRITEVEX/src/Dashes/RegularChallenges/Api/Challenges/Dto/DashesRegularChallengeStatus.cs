/*
 * Five challenge states; Locked is 0 and the default, and Failed is 4.
 */
namespace BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Dto
{
	public enum DashesRegularChallengeStatus
	{
		Locked,
		ReadyToStart,
		Running,
		Finished,
		Failed
	}
}

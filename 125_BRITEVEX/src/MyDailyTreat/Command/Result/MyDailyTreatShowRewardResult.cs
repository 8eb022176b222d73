/*
 * Outcome of showing a reward. Undefined is 0 and the default.
 */
namespace BRITEVEX.MyDailyTreat.Command.Result
{
	public enum MyDailyTreatShowRewardResult
	{
		Undefined,
		Failed,
		NoActiveReward,
		Collected,
	}
}

/*
 * Immutable snapshot of ace challenge progress: total and current ace card counts, the current
 * milestone index and the milestone rewards, all set once in the constructor and exposed through
 * getter-only properties.
 */
namespace BRITEVEX.SlotoCardsV2.AceChallenge.Model
{
	public class AceChallengeState
	{
		public AceChallengeState(
			int aceCardsTotalAmount,
			int aceCardsCurrentAmount,
			int aceChallengeCurrentMilestone,
			AceMilestoneRewardModel[] rewards)
		{
			AceCardsTotalAmount = aceCardsTotalAmount;
			AceCardsCurrentAmount = aceCardsCurrentAmount;
			AceChallengeCurrentMilestone = aceChallengeCurrentMilestone;
			Rewards = rewards;
		}

		public int AceCardsTotalAmount { get; }
		public int AceCardsCurrentAmount { get; }
		public int AceChallengeCurrentMilestone { get; }
		public AceMilestoneRewardModel[] Rewards { get; }
	}
}

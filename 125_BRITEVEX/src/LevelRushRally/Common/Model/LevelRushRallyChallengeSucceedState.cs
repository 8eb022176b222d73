/*
 * Carries a succeeded milestone's result: the configuration id, the challenge's highest milestone
 * index, the reached index and its rewards. Rewards can be null when no configured milestone
 * matched.
 */
using System.Collections.Generic;

namespace BRITEVEX.LevelRushRally.Common.Model {
	public class LevelRushRallyChallengeSucceedState {
		public LevelRushRallyChallengeSucceedState(
			string configurationId,
			int lastMilestoneIndex,
			int milestoneIndex,
			IEnumerable<LevelRushRallyRewardDataModel> rewards)
		{
			ConfigurationId = configurationId;
			LastMilestoneIndex = lastMilestoneIndex;
			MilestoneIndex = milestoneIndex;
			Rewards = rewards;
		}

		public string ConfigurationId {
			get;
		}

		public int LastMilestoneIndex {
			get;
		}

		public int MilestoneIndex {
			get;
		}

		public IEnumerable<LevelRushRallyRewardDataModel> Rewards {
			get;
		}
	}
}

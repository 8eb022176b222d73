/*
 * Holds a challenge's id, configuration id and milestone list, all set once in the constructor.
 * The list keeps the order it was passed in, and last-milestone checks rely on that order.
 */
using System.Collections.Generic;

namespace BRITEVEX.LevelRushRally.Common.Model {
	public class LevelRushRallyChallengeConfig {
		public LevelRushRallyChallengeConfig(
			string challengeId,
			string challengeConfigId,
			IReadOnlyList<LevelRushRallyChallengeMilestoneInfo> milestones) {
			ChallengeId = challengeId;
			ChallengeConfigId = challengeConfigId;
			Milestones = milestones;
		}

		public string ChallengeId {
			get;
		}

		public string ChallengeConfigId {
			get;
		}

		public IReadOnlyList<LevelRushRallyChallengeMilestoneInfo> Milestones {
			get;
		}
	}
}

/*
 * Describes one configured milestone: its index, a bundle id and the rewards granted for it, all
 * fixed at construction. The index is what lookups by current milestone index match against.
 */
using System.Collections.Generic;

namespace BRITEVEX.LevelRushRally.Common.Model {
	public class LevelRushRallyChallengeMilestoneInfo {
		public LevelRushRallyChallengeMilestoneInfo(
			int index,
			int bundleId,
			IEnumerable<LevelRushRallyRewardDataModel> rewards) {
			Index = index;
			BundleId = bundleId;
			Rewards = rewards;
		}

		public int Index {
			get;
		}

		public int BundleId {
			get;
		}

		public IEnumerable<LevelRushRallyRewardDataModel> Rewards {
			get;
		}
	}
}

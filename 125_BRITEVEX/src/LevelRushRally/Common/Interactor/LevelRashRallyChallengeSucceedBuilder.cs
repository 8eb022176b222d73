/*
 * Builds the succeeded-milestone summary either from a server DTO or from a challenge state
 * already held locally. The summary gives the configuration id, the highest milestone index, the
 * reached index and its rewards.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.Common.Service.Dto;
using SF.Common.Model;

namespace BRITEVEX.LevelRushRally.Common.Interactor
{
	public class LevelRashRallyChallengeSucceedBuilder : ILevelRashRallyChallengeSucceedBuilder
	{
		
		public LevelRushRallyChallengeSucceedState BuildSucceedState(LevelRushRallyChallengeSucceedDto succeedDto)
		{
			return new LevelRushRallyChallengeSucceedState(
				succeedDto.configurationId,
				succeedDto.lastMilestoneIndex,
				succeedDto.milestoneIndex,
				BuildRewards(succeedDto.rewards));
		}

		public LevelRushRallyChallengeSucceedState BuildSucceedState(LevelRushRallyChallengeState challengeState)
		{
			var currentMilestoneIndex = challengeState.CurrentMilestone.Index;
			// Rewards stay null when no configured milestone has the current index.
			var rewards = challengeState.Config.Milestones
				.FirstOrDefault(p => p.Index == currentMilestoneIndex)?.Rewards;
			return new LevelRushRallyChallengeSucceedState(
				challengeState.ChallengeConfigId,
				challengeState.Config.Milestones.Max(p => p.Index),
				currentMilestoneIndex,
				rewards);
		}

		private IEnumerable<LevelRushRallyRewardDataModel> BuildRewards(LevelRushRallyRewardDataDto[] rewards) {
			return rewards.Select(rDto => new LevelRushRallyRewardDataModel(rDto.rawData, (SkuId)(long)rDto.skuId)).ToArray();
		}
	}
}

/*
 * Turns a challenge DTO into the in-memory challenge state. The milestone list and its rewards
 * become a config first, then the current milestone's countdown, booster and state string are
 * attached. The public BuildChallengeState runs these two steps in that order, because the state
 * holds the config it was built with.
 */
using System.Collections.Generic;
using System.Linq;
using SF.Common.Time;
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.Common.Service.Dto;
using SF.Common.Model;

namespace BRITEVEX.LevelRushRally.Common.Interactor
{
	public class LevelRashRallyChallengeBuilder : ILevelRashRallyChallengeBuilder
	{
		/// <summary>
		/// Supplies the current UTC time, which turns the server's remaining seconds into an end
		/// date.
		/// </summary>
		private readonly IDateTimeService _dateTimeService;

		public LevelRashRallyChallengeBuilder(IDateTimeService dateTimeService) {
			_dateTimeService = dateTimeService;
		}

		private LevelRushRallyChallengeConfig BuildChallengeConfig(LevelRushRallyChallengeDto challengeDto) {
			// Each milestone DTO becomes an info whose rewards are copied into an array, so the
			// list holds no lazy queries over the DTO.
			var milestones = challengeDto
				.challengeMilestones
				.Select(mdto => new LevelRushRallyChallengeMilestoneInfo(mdto.index, mdto.bundleId, BuildRewards(mdto.rewards)))
				.ToList();
			return new LevelRushRallyChallengeConfig(challengeDto.id, challengeDto.configurationId, milestones);
		}

		private IEnumerable<LevelRushRallyRewardDataModel> BuildRewards(LevelRushRallyRewardDataDto[] rewards) {
			return rewards.Select(rDto => new LevelRushRallyRewardDataModel(rDto.rawData, (SkuId)(long)rDto.skuId)).ToArray();
		}

		private LevelRushRallyChallengeState BuildChallengeState(LevelRushRallyChallengeConfig config, LevelRushRallyChallengeDto challengeDto) {
			var currentMilestoneDto = challengeDto.currentMilestone;
			var timeLeft = System.TimeSpan.FromSeconds(currentMilestoneDto.timeLeftSec);
			// The end date is relative to the moment of building: 3600 seconds left gives now plus
			// one hour. TimeLeft keeps the raw snapshot.
			var endDate = _dateTimeService.UtcNow() + timeLeft;
			var xpBooster = new LevelRushRallyXpBoosterState(
				challengeDto.currentMilestone.xpBooster.multiplier,
				challengeDto.currentMilestone.xpBooster.durationInMinutes);
			var currentMilestone = new LevelRushRallyMilestoneState(
				currentMilestoneDto.index,
				currentMilestoneDto.startLevel,
				currentMilestoneDto.finishLevel,
				endDate,
				timeLeft,
				xpBooster,
				currentMilestoneDto.state);
			return new LevelRushRallyChallengeState(challengeDto.id, config, currentMilestone);
		}

		public LevelRushRallyChallengeState BuildChallengeState(LevelRushRallyChallengeDto challengeDto)
		{
			var config = BuildChallengeConfig(challengeDto);
			return BuildChallengeState(config, challengeDto);
		}
	}
}

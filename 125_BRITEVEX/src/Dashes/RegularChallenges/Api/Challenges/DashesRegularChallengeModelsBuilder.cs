/*
 * Validates a server challenges DTO and turns it into a challenges storage. The storage gets an
 * expiration of now plus ttl milliseconds, an arena guid taken from the DTO's expiry field, and
 * challenge models sorted by their server order. On invalid input it logs a warning and returns
 * the shared Empty storage, whose IsValid is false.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.ArenaRewards.API.Model;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Dto;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Model;

namespace BRITEVEX.Dashes.RegularChallenges.Api.Challenges {
	public class DashesRegularChallengeModelsBuilder {
		static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("DashesRegularChallengeModelsBuilder", null);
		readonly DashesRegularChallengesServerDataValidator _validator;

		public DashesRegularChallengeModelsBuilder(DashesRegularChallengesServerDataValidator validator) {
			this._validator = validator;
		}

		public DashesRegularChallengesStorage Build(DashesRegularChallengesInfoDto challengesFullInfoDto, ActiveArenaRewardsModel[] activeRewards) {
			
			if (!_validator.Validate(challengesFullInfoDto)) {
				Log.Warn("ChallengesModel build failed. Input data not valid. Using empty model.", null);
				return DashesRegularChallengesStorage.Empty;
			}
			
			// Example: a ttl of 60000 gives an expiration one minute after the current UTC time.
			return new DashesRegularChallengesStorage(
				expiration: System.DateTime.UtcNow.AddMilliseconds(challengesFullInfoDto.ttl),
				arenaGuid: challengesFullInfoDto.expiry,
				challenges: BuildChallengesList(challengesFullInfoDto.challenges, activeRewards)
			);
		}

		static DashesRegularChallengeModel[] BuildChallengesList(IReadOnlyCollection<DashesRegularChallengeDto> challenges, ActiveArenaRewardsModel[] activeRewards) {

			// Index is the 1-based position after sorting by order, so orders 5, 2, 9 give indices
			// 2, 1, 3, and the second sort by Index keeps that sequence. A reward id is kept only
			// if some active arena reward has the same id; otherwise it becomes empty and
			// HasReward is false.
			DashesRegularChallengeModel[] challengeModels = challenges
				.OrderBy(c => c.order)
				.Select((challengeDto, index) => new DashesRegularChallengeModel(
					id: challengeDto.id,
					index: index + 1,
					status: challengeDto.status,
					extendable: challengeDto.extendable,
					rewardId: activeRewards.Any(r => r.RewardId == challengeDto.rewardId)
						? challengeDto.rewardId : string.Empty,
					achievementId: challengeDto.achievementId,
					bundleId: challengeDto.bundleId,
					assetKeys: challengeDto.assetKeys
				))
				.OrderBy(challengeModel => challengeModel.Index)
				.ToArray();
			
			return challengeModels;
		}
	}
}

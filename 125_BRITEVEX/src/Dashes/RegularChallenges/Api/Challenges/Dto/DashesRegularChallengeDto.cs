/*
 * One challenge as sent by the server; the builder sorts by order and keeps rewardId only when it
 * matches an active arena reward.
 */
using SF.Common.Dto;

namespace BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Dto {
	public class DashesRegularChallengeDto : IDto {
		public long id;
		public int order;
		public DashesRegularChallengeStatus status;
		public string[] assetKeys;
		public string achievementId;
		public string rewardId;
		public string bundleId;
		public bool extendable;
	}
}

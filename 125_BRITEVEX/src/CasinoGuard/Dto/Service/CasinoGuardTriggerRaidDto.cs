/*
 * Raid trigger result; the builder classifies the raid as Full when stolen and last-seen rewards
 * are both non-empty, and otherwise by usedJars.
 */
using SF.Common.Dto;

namespace BRITEVEX.CasinoGuard.Dto.Service
{
	public class CasinoGuardTriggerRaidDto : IDto
	{
		public string challengeId;
		public int nextRaidInSec;
		public int usedJars;
		public int lastRaidIndex;
		public CasinoGuardChallengeRewardDto[] currentRewards;
		public CasinoGuardChallengeRewardDto[] lastSeenRewards;
		public CasinoGuardChallengeRewardDto[] stolenRewards;
	}
}

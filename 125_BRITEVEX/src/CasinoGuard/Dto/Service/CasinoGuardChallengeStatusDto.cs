/*
 * Full challenge status from the service; the builder turns its second counts into absolute UTC
 * times, a null lastRaidIndex into -1 and a null booster into zero spins.
 */
using SF.Common.Dto;

namespace BRITEVEX.CasinoGuard.Dto.Service
{
	public class CasinoGuardChallengeStatusDto : IDto
	{
		public string id;
		public int jarCount;
		public int currentJarIndex;
		public double barSize;
		public double barProgress;
		public int nextRaidInSec;
		public int timeLeftSec;
		public double minBet;
		public double betMultiplier;
		public CasinoGuardBoosterDto booster;
		public int? lastRaidIndex;
		public CasinoGuardChallengeRewardDto[] currentRewards;
		public CasinoGuardRaidUpdatesDto raidUpdates;
	}
}

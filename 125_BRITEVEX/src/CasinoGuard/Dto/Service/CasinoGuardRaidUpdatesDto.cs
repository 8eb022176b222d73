/*
 * Rewards seen before the last raid and the used jar count, from which the raid update type is
 * derived.
 */
using SF.Common.Dto;

namespace BRITEVEX.CasinoGuard.Dto.Service
{
    public class CasinoGuardRaidUpdatesDto : IDto
    {
        public CasinoGuardChallengeRewardDto[] lastSeenRewards;
        public int usedJars;
    }
}

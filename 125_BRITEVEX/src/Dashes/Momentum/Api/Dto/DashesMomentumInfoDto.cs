/*
 * Carries the server's momentum info; the builder reads ttl as milliseconds remaining.
 */
using SF.Common.Dto;

namespace BRITEVEX.Dashes.Momentum.Api.Dto
{
    public class DashesMomentumInfoDto : IDto
    {
        public float multiplier;
        public int progress;
        public bool purchased;
        public long ttl;
        public DashesMomentumMultiplierDto[] multipliers;
    }
}

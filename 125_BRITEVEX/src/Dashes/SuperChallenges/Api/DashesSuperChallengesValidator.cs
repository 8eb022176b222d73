/*
 * Accepts a feature DTO only when it is non-null and its ttl is at least 1000 ms: a ttl of 999
 * fails and 1000 passes.
 */
using BRITEVEX.Dashes.SuperChallenges.Api.Dto;
using SF.Common.Validation;

namespace BRITEVEX.Dashes.SuperChallenges.Api
{
    public class DashesSuperChallengesValidator
    {
        private const int ExpirationToleranceMs = 1000;

        public bool Validate(DashesSuperChallengesFeatureInfoDto dto) => 

            dto.CheckNotNull() &&
            dto.ttl.CheckLongNotLess(ExpirationToleranceMs);
    }
}

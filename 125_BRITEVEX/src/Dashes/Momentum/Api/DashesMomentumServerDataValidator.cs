/*
 * Checks an info DTO before it becomes a model: ttl of at least 1000 ms, a multiplier of at least
 * 1, progress not negative, and a non-empty multiplier list whose entries are each non-null, with
 * a multiplier of at least 1 and a target that is not negative.
 */
using System.Linq;
using SF.Common.Validation;
using static SF.Common.Validation.ValidationRules;
using BRITEVEX.Dashes.Momentum.Api.Dto;

namespace BRITEVEX.Dashes.Momentum.Api
{
    public class DashesMomentumServerDataValidator
    {
        private const int ExpirationToleranceMs = 1000;
        
        public bool Validate(DashesMomentumInfoDto dto)
        {
            // && stops at the first failing check, so the null checks run before any field is
            // read; the purchased flags are not checked.
            return CheckNotNull(dto) &&
                   CheckLongNotLess(dto.ttl, ExpirationToleranceMs) &&
                   CheckFloatNotLess(dto.multiplier, 1f) &&
                   CheckIntNotLess(dto.progress, 0) &&
                   CheckArrayNotEmpty(dto.multipliers) &&
                   dto.multipliers.All(m => CheckNotNull(m) &&
                                            CheckFloatNotLess(m.multiplier, 1f) &&
                                            CheckIntNotLess(m.target, 0));
        }
    }
}

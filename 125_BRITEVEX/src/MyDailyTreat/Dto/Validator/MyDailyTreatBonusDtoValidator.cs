/*
 * Checks a bonus DTO and stops at the first failed rule, logging an error and returning false. The
 * DTO must be non-null and have at least one reward. Every reward must pass
 * MyDailyTreatRewardDtoValidator. The status must be non-empty and one of the supported values,
 * and bonusIndex must not be negative. bonusId is not checked.
 */
using System.Linq;
using Linq.Extras;
using XLog;


namespace BRITEVEX.MyDailyTreat.Dto.Validator
{
    public static class MyDailyTreatBonusDtoValidator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MyDailyTreatBonusDtoValidator));
        /// <summary>
        /// Matching uses the default string equality of Enumerable.Contains, which is exact and
        /// case-sensitive, so "Active" is rejected.
        /// </summary>
        private static readonly string[] SupportedStatuses = { "collected", "active", "locked" };

        public static bool Validate(MyDailyTreatBonusDto dto)
        {
            if (dto == null)
            {
                Log.Error("Bonus model is NULL.", null);
                return false;
            }
            if (dto.rewards.IsNullOrEmpty())
            {
                Log.Error("Rewards list is not full!", null);
                return false;
            }
            foreach (MyDailyTreatRewardDto reward in dto.rewards)
            {
                // The reward validator logs its own reason, so no extra message is written here.
                if (!MyDailyTreatRewardDtoValidator.Validate(reward))
                {
                    return false;
                }
            }
            if (dto.status.IsNullOrEmpty())
            {
                Log.Error("Bonus status is NULL or EMPTY", null);
                return false;
            }
            if (!SupportedStatuses.Contains(dto.status))
            {
                Log.Error($"Bonus status {dto.status} is not supported.", null);
                return false;
            }
            // Zero is a valid index; only negative values fail.
            if (dto.bonusIndex < 0)
            {
                Log.Error($"BonusIndex {dto.bonusIndex} is INVALID", null);
                return false;
            }
            return true;
        }
    }
}

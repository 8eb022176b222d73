/*
 * Checks a calendar DTO, logging an error and returning false at the first failed rule. It must be
 * non-null and have at least one bonus, and every bonus must pass MyDailyTreatBonusDtoValidator.
 * totalPages, currentPageIndex and pageSize must each be zero or more. The fields are not checked
 * against each other, so currentPageIndex larger than totalPages still passes, and the timestamps
 * are not checked at all.
 */
using Monosyne.Ext;
using XLog;


namespace BRITEVEX.MyDailyTreat.Dto.Validator
{
    public static class MyDailyTreatCalendarDtoValidator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MyDailyTreatCalendarDtoValidator));

        public static bool Validate(MyDailyTreatCalendarDto dto)
        {
            if (dto == null)
            {
                Log.Error("Calendar dto is null!", null);
                return false;
            }
            if (dto.bonuses.IsNullOrEmpty())
            {
                Log.Error("Rewards list is not full!", null);
                return false;
            }
            foreach (MyDailyTreatBonusDto bonus in dto.bonuses)
            {
                // A single invalid bonus rejects the whole calendar.
                if (!MyDailyTreatBonusDtoValidator.Validate(bonus))
                {
                    return false;
                }
            }
            // Zero passes each of these three checks.
            if (dto.totalPages < 0)
            {
                Log.Error($"Invalid totalPages value {dto.totalPages}", null);
                return false;
            }
            if (dto.currentPageIndex < 0)
            {
                Log.Error($"Invalid currentPageIndex value {dto.currentPageIndex}", null);
                return false;
            }
            if (dto.pageSize < 0)
            {
                Log.Error($"Invalid pageSize value {dto.pageSize}", null);
                return false;
            }
            return true;
        }
    }
}

/*
 * Carries the setup values for one calendar: its id, resource tags, skin and mini-game settings,
 * store currency id and a leap-year flag.
 */
namespace BRITEVEX.Calendar.API.Dto
{
    public class CalendarInitDataDto
    {
        /// <summary>
        /// Only the first three fields stay writable after construction. Every later field is
        /// readonly and is set once by the constructor.
        /// </summary>
        public string CalendarId;
        public string CalendarResourceTag;
        public string MonthResourceTag;
        public readonly int SkinId;
        public readonly string AverageTotalBetKey;
        public readonly string MiniGameId;
        public readonly int MiniGameSkinId;
        public readonly int SkinIndex;
        public readonly int StoreCurrencyId;
        public readonly bool IsLeapYear;

        public CalendarInitDataDto(string calendarId, string calendarResourceTag, string monthResourceTag,
            int skinId, string averageTotalBetKey, string miniGameId, int miniGameSkinId,
            int skinIndex, int storeCurrencyId, bool isLeapYear)
        {
            CalendarId = calendarId;
            CalendarResourceTag = calendarResourceTag;
            MonthResourceTag = monthResourceTag;
            // The constructor copies each argument straight into its field, with no null or range
            // checks, so empty tags or ids pass through unchanged.
            SkinId = skinId;
            AverageTotalBetKey = averageTotalBetKey;
            MiniGameId = miniGameId;
            MiniGameSkinId = miniGameSkinId;
            SkinIndex = skinIndex;
            StoreCurrencyId = storeCurrencyId;
            IsLeapYear = isLeapYear;
        }
    }
}

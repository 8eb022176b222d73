/*
 * Plain calendar data with page counters, timestamps and bonuses; MyDailyTreatModelsBuilder
 * validates it and converts expireTs to local time.
 */
namespace BRITEVEX.MyDailyTreat.Dto
{
    public class MyDailyTreatCalendarDto
    {
        public int currentPageIndex;
        public int totalPages;
        public int pageSize;
        public long nextBonusCreateTs;
        public long expireTs;
        public bool prolonged;

        public MyDailyTreatBonusDto[] bonuses;
    }
}

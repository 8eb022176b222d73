/*
 * Plain data for one calendar bonus, checked by MyDailyTreatBonusDtoValidator before any model is
 * built.
 */
namespace BRITEVEX.MyDailyTreat.Dto
{
    public class MyDailyTreatBonusDto
    {
        public int bonusIndex;
        public string status;
        public string bonusId;
        public MyDailyTreatRewardDto[] rewards;
    }
}

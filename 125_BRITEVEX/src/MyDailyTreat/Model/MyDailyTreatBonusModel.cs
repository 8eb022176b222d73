/*
 * Immutable data for one gift day in the calendar: its position, status string, id, reward and the
 * UserBonus it was built from. Empty has index zero, empty strings, an empty reward and null bonus
 * data.
 */
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.MyDailyTreat.Model
{
    public class MyDailyTreatBonusModel
    {
        public static readonly MyDailyTreatBonusModel Empty = new MyDailyTreatBonusModel(0, string.Empty, string.Empty, MyDailyTreatRewardModel.Empty, null);

        public readonly int BonusIndex;
        public readonly string Status;
        public readonly string BonusId;
        public readonly MyDailyTreatRewardModel Reward;
        public readonly UserBonus BonusData;

        public MyDailyTreatBonusModel(int bonusIndex, string status, string bonusId, MyDailyTreatRewardModel reward, UserBonus bonusData)
        {
            BonusIndex = bonusIndex;
            Status = status;
            BonusId = bonusId;
            Reward = reward;
            BonusData = bonusData;
        }
    }
}

/*
 * One tap and its rewards. For non-ROAR types, each reward holds its type and a numeric win value.
 * For ROAR types, it holds the sphere and tile pairs instead. In either case the unused field
 * stays zero or an empty array.
 */
namespace BRITEVEX.SilverLion.Data.Model
{
    public class SilverLionTapInfoModel
    {
        public readonly int TapId;
        public readonly SilverLionTapRewardModel[] RewardModels;
        
        public SilverLionTapInfoModel(int tapId, SilverLionTapRewardModel[] rewardModels)
        {
            TapId = tapId;
            RewardModels = rewardModels;
        }
    }

    public class SilverLionTapRewardModel
    {
        public readonly string Type;
        public readonly double WinValue;
        public readonly SilverLionRoarWinData[] RoarWinData;
        
        public SilverLionTapRewardModel(string type, double winValue, SilverLionRoarWinData[] roarWinData)
        {
            Type = type;
            WinValue = winValue;
            RoarWinData = roarWinData;
        }
    }
}

/*
 * Carries one click result for the bonus: the round, the sector each wheel stops on, whether the
 * bonus ends, and the free-spin reward. The action builder stops the wheels on the two sector ids,
 * and reads IsGameOver and RewardDataDto to choose between the reward count-up and the closing
 * event.
 */
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer.Models
{
    public class GetMeAStoryMajorBonusClickModel : MiniGameClickModel
    {
        public readonly int RoundId;

        public readonly int OuterWheelSectorId;
        public readonly int InnerWheelSectorId;
        public readonly bool IsGameOver;
        public readonly BonusFreeSpinsRewardDataDto RewardDataDto;

        public GetMeAStoryMajorBonusClickModel(MiniGameClickState state, int roundId, int outerWheelSectorId, int innerWheelSectorId, bool isGameOver, BonusFreeSpinsRewardDataDto rewardDataDto) :
            base(state)
        {
            RoundId = roundId;
            OuterWheelSectorId = outerWheelSectorId;
            InnerWheelSectorId = innerWheelSectorId;
            IsGameOver = isGameOver;
            RewardDataDto = rewardDataDto;
        }
    }
}

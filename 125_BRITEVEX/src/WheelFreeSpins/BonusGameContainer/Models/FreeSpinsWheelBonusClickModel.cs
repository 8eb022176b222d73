/*
 * Carries the outcome of one spin click: the round, the sector each wheel stops on, whether the
 * bonus ends and the free-spins reward. All of these are readonly fields fixed at construction, on
 * top of the base click state.
 */
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.WheelFreeSpins.BonusGameContainer.Models
{
    public class FreeSpinsWheelBonusClickModel : MiniGameClickModel
    {
        public readonly int RoundId;
        public readonly int ExternalWheelSectorId;
        public readonly int InnerWheelSectorId;
        /// <summary>
        /// When true, this click ends the bonus and RewardDataDto holds the reward.
        /// </summary>
        public readonly bool IsGameOver;
        public readonly BonusFreeSpinsRewardDataDto RewardDataDto;

        public FreeSpinsWheelBonusClickModel(MiniGameClickState state, int roundId, int externalWheelSectorId, int innerWheelSectorId, bool isGameOver, BonusFreeSpinsRewardDataDto rewardDataDto) : base(state)
        {
            RoundId = roundId;
            ExternalWheelSectorId = externalWheelSectorId;
            InnerWheelSectorId = innerWheelSectorId;
            IsGameOver = isGameOver;
            RewardDataDto = rewardDataDto;
        }
    }
}

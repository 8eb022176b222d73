/*
 * Contract for converting a reward DTO, which may be null, into a BonusGameReward.
 */
using BonusGame.Api.Model.Dto.V1;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Builder
{
    internal interface IBonusGameRewardBuilder
    {
        BonusGameReward BuildReward(RewardDto dto);
    }
}

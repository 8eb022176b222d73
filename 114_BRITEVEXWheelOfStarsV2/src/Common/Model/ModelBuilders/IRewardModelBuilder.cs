/*
 * Maps reward transfer objects to reward models, either singly or as an array.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders
{
    public interface IRewardModelBuilder
    {
        RewardModel[] Build(RewardDto[] wedgeDtoRewards);
        RewardModel Build(RewardDto rewardDto);
    }
}

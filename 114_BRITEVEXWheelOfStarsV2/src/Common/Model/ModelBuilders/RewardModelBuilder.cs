/*
 * Maps reward DTOs to RewardModel objects field for field (skuId, skuData, assetKey). The array
 * overload keeps order and length, and it returns null for a null array rather than an empty one.
 */
using System.Linq;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders
{
    public class RewardModelBuilder : IRewardModelBuilder
    {
        public RewardModel[] Build(RewardDto[] wedgeDtoRewards)
        {
            if (wedgeDtoRewards == null) return null;

            return wedgeDtoRewards.Select(Build).ToArray();
        }

        public RewardModel Build(RewardDto rewardDto)
        {
            return new RewardModel(rewardDto.skuId, rewardDto.skuData, rewardDto.assetKey);
        }
    }
}

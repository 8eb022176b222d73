/*
 * Turns a reward DTO into a model. It picks the first injected SKU data builder whose SkuId
 * matches the DTO and lets that builder build the SKU data. The SKU id and reward result are
 * copied across unchanged.
 */
using System;
using System.Linq;
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.Api.Builder
{
    public class LevelMapRewardModelBuilder : ILevelMapRewardModelBuilder
    {
        private readonly ILevelMapSkuDataModelBuilder[] _skuDataBuilders;

        public LevelMapRewardModelBuilder(ILevelMapSkuDataModelBuilder[] skuDataBuilders)
        {
            _skuDataBuilders = skuDataBuilders;
        }

        public LevelMapRewardModel Build(LevelMapRewardDto rewardDto)
        {
            var skuId = rewardDto.skuId;
            // The search is linear and depends on order: if two builders report the same SkuId,
            // the earlier one in the array wins.
            var dataBuilder = _skuDataBuilders
                .FirstOrDefault(builder => builder.SkuId == skuId);

            if (dataBuilder == null)
            {
                // A SKU with no matching builder fails the whole build; no model without data is
                // returned.
                throw new NotSupportedException(
                    $"Reward with SkuId {rewardDto.skuId} is NOT SUPPORTED. There isn't any builder for create appropriate model.");
            }

            var skuDataModel = dataBuilder.Build(rewardDto.skuData);

            return new LevelMapRewardModel(skuId, skuDataModel, rewardDto.rewardResult);
        }
    }
}

/*
 * Pairs a SKU with its reward data; the builder uses skuId as a dictionary key.
 */
using SF.Common.Model;

namespace BRITEVEX.LevelRush.Service.Dto
{
    public class LevelRushRewardsDto
    {
        public SkuId skuId;
        public LevelRushRewardDataDto data;
    }
}

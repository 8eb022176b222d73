/*
 * Holds one reward: skuId selects the SKU data builder, that builder reads skuData, and
 * rewardResult is copied.
 */
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.Api.Dto
{
    public class LevelMapRewardDto
    {
        public LevelMapSkuId skuId;
        public LevelMapSkuDataDto skuData;
        public double rewardResult;
    }
}

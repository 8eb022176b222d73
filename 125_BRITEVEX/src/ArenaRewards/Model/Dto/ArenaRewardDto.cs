/*
 * Holds one collected reward: its sku id (defaulting to "0"), status code, sku data and raw
 * result.
 */
using BRITEVEX.SkuHandler.API.Dto;

namespace BRITEVEX.ArenaRewards.Model.Dto
{
    public class ArenaRewardDto
    {
        public string skuId = "0";
        public int statusCode;
        public SkuDataDto data;
        public object result;
    }
}

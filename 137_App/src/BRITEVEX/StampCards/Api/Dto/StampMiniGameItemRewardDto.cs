using BRITEVEX.SkuHandler.API.Dto;

namespace BRITEVEX.StampCards.Api.Dto
{
    /// <summary>A reward of a stamp mini-game item: the SKU and its data.</summary>
    public class StampMiniGameItemRewardDto
    {
        public string skuId;
        public SkuDataDto skuData;
    }
}

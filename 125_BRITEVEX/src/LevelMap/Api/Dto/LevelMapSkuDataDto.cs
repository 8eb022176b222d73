/*
 * Extends UserBonusSkuDataDto; none of the SKU data builders read its two added fields.
 */
using BRITEVEX.UserBonuses.API.Model.Dto;

namespace BRITEVEX.LevelMap.Api.Dto
{
    public class LevelMapSkuDataDto : UserBonusSkuDataDto
    {
        public string promoTypeId;
        public object promotionIndicators;
    }
}

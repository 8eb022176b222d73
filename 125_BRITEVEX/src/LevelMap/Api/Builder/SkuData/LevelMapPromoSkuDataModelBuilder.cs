/*
 * Builds the SKU data for Promo rewards as an empty model.
 */
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;

namespace BRITEVEX.LevelMap.Api.Builder.SkuData
{
    public class LevelMapPromoSkuDataModelBuilder : ILevelMapSkuDataModelBuilder
    {
        public LevelMapSkuId SkuId => LevelMapSkuId.Promo;

        public LevelMapSkuDataModelBase Build(LevelMapSkuDataDto dto)
        {
            // promoTypeId and promotionIndicators on the DTO are not read, so none of that data
            // reaches the model.
            return new LevelMapPromoSkuDataModel();
        }
    }
}

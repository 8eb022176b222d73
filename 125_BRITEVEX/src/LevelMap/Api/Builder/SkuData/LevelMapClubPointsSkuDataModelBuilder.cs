/*
 * Builds the SKU data for SlotoClubPoints rewards and copies the DTO amount without running any
 * validator.
 */
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;

namespace BRITEVEX.LevelMap.Api.Builder.SkuData
{
    public class LevelMapClubPointsSkuDataModelBuilder : ILevelMapSkuDataModelBuilder
    {
        public LevelMapSkuId SkuId => LevelMapSkuId.SlotoClubPoints;

        public LevelMapSkuDataModelBase Build(LevelMapSkuDataDto dto)
        {
            // amount is inherited from UserBonusSkuDataDto, because LevelMapSkuDataDto declares
            // only promoTypeId and promotionIndicators.
            return new LevelMapClubPointsSkuDataModel(dto.amount);
        }
    }
}

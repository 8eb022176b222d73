/*
 * Builds the SKU data for Coins rewards. The coins validator checks the DTO first, then its amount
 * is stored in a coins model.
 */
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.LevelMap.Api.Validator.SkuData;

namespace BRITEVEX.LevelMap.Api.Builder.SkuData
{
    public class LevelMapCoinsSkuDataModelBuilder : ILevelMapSkuDataModelBuilder
    {
        public LevelMapSkuId SkuId => LevelMapSkuId.Coins;

        public LevelMapSkuDataModelBase Build(LevelMapSkuDataDto dto)
        {
            // Runs before amount is read; the club points builder has no such check.
            LevelMapCoinsSkuDataDtoValidator.Validate(dto);

            return new LevelMapCoinsSkuDataModel(dto.amount);
        }
    }
}

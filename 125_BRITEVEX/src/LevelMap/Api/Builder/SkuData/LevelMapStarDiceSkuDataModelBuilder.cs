/*
 * Builds the SKU data for StarDice rewards. It validates the DTO, then stores its duration in a
 * star dice model.
 */
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.LevelMap.Api.Validator.SkuData;

namespace BRITEVEX.LevelMap.Api.Builder.SkuData
{
    public class LevelMapStarDiceSkuDataModelBuilder : ILevelMapSkuDataModelBuilder
    {
        public LevelMapSkuId SkuId => LevelMapSkuId.StarDice;

        public LevelMapSkuDataModelBase Build(LevelMapSkuDataDto dto)
        {
            // Runs before duration is read; duration comes from the inherited UserBonusSkuDataDto
            // fields.
            LevelMapStarDiceSkuDataDtoValidator.Validate(dto);

            return new LevelMapStarDiceSkuDataModel(dto.duration);
        }
    }
}

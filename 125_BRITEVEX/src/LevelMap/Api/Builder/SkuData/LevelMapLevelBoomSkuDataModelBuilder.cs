/*
 * Builds the SKU data for LevelBoom rewards. It validates the DTO, then stores its duration in a
 * level boom model.
 */
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.LevelMap.Api.Validator.SkuData;

namespace BRITEVEX.LevelMap.Api.Builder.SkuData
{
    public class LevelMapLevelBoomSkuDataModelBuilder : ILevelMapSkuDataModelBuilder
    {
        public LevelMapSkuId SkuId => LevelMapSkuId.LevelBoom;

        public LevelMapSkuDataModelBase Build(LevelMapSkuDataDto dto)
        {
            // Runs before duration is read; duration comes from the inherited UserBonusSkuDataDto
            // fields.
            LevelMapLevelBoomSkuDataDtoValidator.Validate(dto);

            return new LevelMapLevelBoomSkuDataModel(dto.duration);
        }
    }
}

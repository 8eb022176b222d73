/*
 * Builds the SKU data for Gems rewards. The gems validator checks the DTO, then its amount is
 * copied into a gems model.
 */
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.LevelMap.Api.Validator.SkuData;

namespace BRITEVEX.LevelMap.Api.Builder.SkuData
{
    public class LevelMapGemsSkuDataModelBuilder : ILevelMapSkuDataModelBuilder
    {
        public LevelMapSkuId SkuId => LevelMapSkuId.Gems;

        public LevelMapSkuDataModelBase Build(LevelMapSkuDataDto dto)
        {
            // Runs before amount is read; amount is a field inherited from UserBonusSkuDataDto.
            LevelMapGemsSkuDataDtoValidator.Validate(dto);

            return new LevelMapGemsSkuDataModel(dto.amount);
        }
    }
}

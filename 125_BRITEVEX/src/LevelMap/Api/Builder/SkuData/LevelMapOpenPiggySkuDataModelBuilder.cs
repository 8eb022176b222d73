/*
 * Builds the SKU data for OpenPiggy rewards as an empty model.
 */
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;

namespace BRITEVEX.LevelMap.Api.Builder.SkuData
{
    public class LevelMapOpenPiggySkuDataModelBuilder : ILevelMapSkuDataModelBuilder
    {
        public LevelMapSkuId SkuId => LevelMapSkuId.OpenPiggy;

        public LevelMapSkuDataModelBase Build(LevelMapSkuDataDto dto)
        {
            // The DTO is not read, so null skuData is accepted, and each call creates a new
            // instance.
            return new LevelMapOpenPiggySkuDataModel();
        }
    }
}

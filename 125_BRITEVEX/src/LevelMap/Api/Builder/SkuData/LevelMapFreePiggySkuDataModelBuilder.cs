/*
 * Builds the SKU data for Piggy rewards as an empty free-piggy model.
 */
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;

namespace BRITEVEX.LevelMap.Api.Builder.SkuData
{
    public class LevelMapFreePiggySkuDataModelBuilder : ILevelMapSkuDataModelBuilder
    {
        public LevelMapSkuId SkuId => LevelMapSkuId.Piggy;

        public LevelMapSkuDataModelBase Build(LevelMapSkuDataDto dto)
        {
            // The DTO is never read, so null skuData is accepted, and each call creates a new
            // instance.
            return new LevelMapFreePiggySkuDataModel();
        }
    }
}

/*
 * Builds the SKU data for SlotoCards rewards as an empty model.
 */
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;

namespace BRITEVEX.LevelMap.Api.Builder.SkuData
{
    public class LevelMapSlotoCardsSkuDataModelBuilder : ILevelMapSkuDataModelBuilder
    {
        public LevelMapSkuId SkuId => LevelMapSkuId.SlotoCards;

        public LevelMapSkuDataModelBase Build(LevelMapSkuDataDto dto)
        {
            // The DTO is not read, so null skuData is accepted, and each call creates a new
            // instance.
            return new LevelMapSlotoCardsSkuDataModel();
        }
    }
}

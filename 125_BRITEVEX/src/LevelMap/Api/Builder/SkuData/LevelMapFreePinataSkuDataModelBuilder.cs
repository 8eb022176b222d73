/*
 * Handles PiggyPinata rewards by returning the same model type that the Piggy builder returns.
 */
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;

namespace BRITEVEX.LevelMap.Api.Builder.SkuData
{
    public class LevelMapFreePinataSkuDataModelBuilder : ILevelMapSkuDataModelBuilder
    {
        public LevelMapSkuId SkuId => LevelMapSkuId.PiggyPinata;

        public LevelMapSkuDataModelBase Build(LevelMapSkuDataDto dto)
        {
            // The two SKUs can be told apart only by the reward's SkuId; the DTO is not read, so
            // null is accepted.
            return new LevelMapFreePiggySkuDataModel();
        }
    }
}

/*
 * Builds the SKU data for rewards whose SkuId is Pachinko and keeps only the board id from the
 * DTO.
 */
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;

namespace BRITEVEX.LevelMap.Api.Builder.SkuData
{
    public class LevelMapBallinkoSkuDataModelBuilder : ILevelMapSkuDataModelBuilder
    {
        /// <summary>
        /// LevelMapRewardModelBuilder picks this builder when a reward's skuId equals this value.
        /// </summary>
        public LevelMapSkuId SkuId => LevelMapSkuId.Pachinko;

        public LevelMapSkuDataModelBase Build(LevelMapSkuDataDto dto)
        {
            return new LevelMapBallinkoSkuDataModel(dto.boardId);
        }
    }
}

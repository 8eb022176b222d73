/*
 * Ties a builder to one SKU: SkuId reports the SKU it serves, and Build maps SKU data DTOs to a
 * model typed as LevelMapSkuDataModelBase.
 */
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;

namespace BRITEVEX.LevelMap.Api.Builder.Contract
{
    public interface ILevelMapSkuDataModelBuilder
    {
        LevelMapSkuId SkuId { get; }
        LevelMapSkuDataModelBase Build(LevelMapSkuDataDto dto);
    }
}

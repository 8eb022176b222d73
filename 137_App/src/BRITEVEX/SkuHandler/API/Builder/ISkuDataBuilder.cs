using BRITEVEX.SkuHandler.API.Dto;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.SkuHandler.API.Builder
{
    /// <summary>
    /// Builds the typed data model of a SKU item from its id and the server's data.
    /// </summary>
    public interface ISkuDataBuilder
    {
        SkuDataModelBase BuildSkuData(string skuId, SkuDataDto skuDta);
    }
}

/*
 * An SKU id with its raw data, which the builder turns into a SkuModel.
 */
using SF.Common.Dto;
using SF.Common.Model;
using BRITEVEX.SkuHandler.API.Dto;

namespace BRITEVEX.SilverLion.Data.Dto
{
    public class SphereDto : IDto
    {
        public SkuId skuId;
        public SkuDataDto skuData;
    }
}

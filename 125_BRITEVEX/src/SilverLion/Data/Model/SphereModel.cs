/*
 * Links a sphere position (0 left, 1 center, 2 right) with its SKU id and built SkuModel.
 * Placeholders use SkuId -1 and a null model.
 */
using SF.Common.Model;
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.SilverLion.Data.Model
{
    public class SphereModel
    {
        public readonly int SphereId;
        public readonly SkuId SkuId;
        public readonly SkuModel SkuModel;
        
        public SphereModel(int sphereId, SkuId skuId, SkuModel skuModel)
        {
            SphereId = sphereId;
            SkuId = skuId;
            SkuModel = skuModel;
        }
    }
}

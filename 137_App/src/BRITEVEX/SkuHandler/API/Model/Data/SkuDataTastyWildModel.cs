/*
 * Item data holding a star count as an int, read through GetData<SkuDataTastyWildModel>.
 */
namespace BRITEVEX.SkuHandler.API.Model.Data
{
    public class SkuDataTastyWildModel : SkuDataModelBase
    {
        public SkuDataTastyWildModel(int stars, string subSkuId) : base(subSkuId)
        {
            Stars = stars;
        }

        public int Stars { get; }
    }
}

/*
 * Item data naming a card package; its content may later be attached as AdditionalData.
 */
namespace BRITEVEX.SkuHandler.API.Model.Data
{
    public class SkuDataSlotoCardModel : SkuDataModelBase
    {
        public SkuDataSlotoCardModel(string packageId, string subSkuId) : base(subSkuId)
        {
            PackageId = packageId;
        }

        public string PackageId { get; }
    }
}

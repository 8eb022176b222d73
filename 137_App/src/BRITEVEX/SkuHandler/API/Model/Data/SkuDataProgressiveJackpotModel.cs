/*
 * Item data naming a jackpot by string id; UniqueId still prefers the sub-SKU id when set.
 */
namespace BRITEVEX.SkuHandler.API.Model.Data
{
    public class SkuDataProgressiveJackpotModel : SkuDataModelBase
    {
        public SkuDataProgressiveJackpotModel(string jackpotId, string subSkuId) : base(subSkuId)
        {
            JackpotId = jackpotId;
        }

        public string JackpotId { get; }
    }
}

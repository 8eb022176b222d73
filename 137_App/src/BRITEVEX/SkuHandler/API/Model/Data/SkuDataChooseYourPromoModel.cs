/*
 * Item data that names a poll by its id, alongside the sub-SKU id the base class keeps.
 */
namespace BRITEVEX.SkuHandler.API.Model.Data
{
    public class SkuDataChooseYourPromoModel : SkuDataModelBase
    {
        public SkuDataChooseYourPromoModel(string pollId, string subSkuId) : base(subSkuId)
        {
            PollId = pollId;
        }

        public string PollId { get; }
    }
}

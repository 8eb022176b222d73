// The tutorial feature's reward model: an item (SKU) a step gives, with its amount.
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.Tutorial.Api.Model
{
    public class RewardModel : SkuModel
    {
        public RewardModel(string skuId, SkuDataModelBase data, double amount) : base(skuId, data)
        {
            Amount = amount;
        }

        public double Amount { get; }
    }
}

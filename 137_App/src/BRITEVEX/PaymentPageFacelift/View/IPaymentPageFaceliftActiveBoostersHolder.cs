using BRITEVEX.Boosters.API.Model.Boosters;
using SF.Common.Model;

namespace BRITEVEX.PaymentPageFacelift.View
{
    /// <summary>The boosters active while the payment page is open: the one of a booster SKU, or null.</summary>
    public interface IPaymentPageFaceliftActiveBoostersHolder
    {
        BoosterBase GetActiveBoosterById(SkuId skuId);
    }
}

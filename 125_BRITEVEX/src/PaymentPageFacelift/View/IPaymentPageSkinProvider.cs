/*
 * Exposes the current skin and locks it, returning a PaymentPageCurrentSkin.
 */
using PaymentPageFacelift.Model.Enum;
using PaymentPageTemplate.API.Model;

namespace BRITEVEX.PaymentPageFacelift.View
{
    public interface IPaymentPageSkinProvider
    {
        IPaymentPageSkin Current { get; }

        PaymentPageCurrentSkin LockSkin();
    }
}

/*
 * Creates a concrete PaymentPageFaceliftPopup from an int tag. The result is the class, not the
 * popup interface.
 */
using Facebook.Profile.Common;
using PaymentPageFacelift.Presenter;
using PaymentPageFacelift.View.Scaleform;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.Presenter;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.PaymentPageFacelift.View
{
    public interface IPaymentPagePopupFactory
    {
        PaymentPageFaceliftPopup CreatePopup(int tag);
    }
}

/*
 * Creates the payment page popup through the shared UIFactory, handing on the caller's tag with
 * MultiSceneResourceAttribute as the resource attribute type.
 */
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.PaymentPageFacelift.View
{
    public class MobilePaymentPagePopupFactory : IPaymentPagePopupFactory
    {
        private readonly UIFactory _uiFactory;

        public MobilePaymentPagePopupFactory(UIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public PaymentPageFaceliftPopup CreatePopup(int tag)
        {
            return _uiFactory.Create<PaymentPageFaceliftPopup, MultiSceneResourceAttribute>(true, tag);
        }
    }
}

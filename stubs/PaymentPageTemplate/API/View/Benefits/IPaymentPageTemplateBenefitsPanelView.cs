// Stand-in for the payment page library's benefits panel (PaymentPageTemplate.API.View.Benefits.IPaymentPageTemplateBenefitsPanelView):
// shows a card's key, additional and extra benefits, in the place given.
using System;
using PaymentPageTemplate.API.Model.Benefits;
using PaymentPageTemplate.View.Benefits;

namespace PaymentPageTemplate.API.View.Benefits
{
    public interface IPaymentPageTemplateBenefitsPanelView : IDisposable
    {
        void SetBenefits(PaymentPageTemplateBenefitModel[] keyBenefits, PaymentPageTemplateBenefitModel[] additionalBenefits,
            PaymentPageTemplateBenefitModel[] extraBenefits, PaymentPageTemplateBenefitViewType viewType);
    }
}

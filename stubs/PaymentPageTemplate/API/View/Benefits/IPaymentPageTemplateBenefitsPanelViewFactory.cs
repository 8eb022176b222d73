// Stand-in for the payment page library's benefits panel factory (PaymentPageTemplate.API.View.Benefits
// .IPaymentPageTemplateBenefitsPanelViewFactory): a panel in the given container, for its owner view and page kind.
using Monosyne.Scene.V3;
using PaymentPageTemplate.API.Model;

namespace PaymentPageTemplate.API.View.Benefits
{
    public interface IPaymentPageTemplateBenefitsPanelViewFactory
    {
        IPaymentPageTemplateBenefitsPanelView Get(ContainerNode container, IPaymentPageTemplateBenefitsView owner, PaymentPageFaceliftKind kind);
    }
}

// Stand-in for the payment page library's benefits panel factory (PaymentPageTemplate.View.Benefits
// .PaymentPageTemplateBenefitsPanelViewFactory): makes a panel from its scene and puts it in the container given.
using Monosyne.Scene.V3;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.View.Benefits;
using SF.Common.View;

namespace PaymentPageTemplate.View.Benefits
{
    public class PaymentPageTemplateBenefitsPanelViewFactory : IPaymentPageTemplateBenefitsPanelViewFactory
    {
        private readonly IUIFactory _uiFactory;

        public PaymentPageTemplateBenefitsPanelViewFactory(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public IPaymentPageTemplateBenefitsPanelView Get(ContainerNode container, IPaymentPageTemplateBenefitsView owner, PaymentPageFaceliftKind kind)
        {
            var panel = _uiFactory.CreateAndInitialize<PaymentPageTemplateBenefitsPanelView>();
            container.AddChild(panel);
            return panel;
        }
    }
}

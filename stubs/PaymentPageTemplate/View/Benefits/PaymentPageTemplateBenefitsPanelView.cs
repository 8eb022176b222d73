// Stand-in for the payment page library's benefits panel (PaymentPageTemplate.View.Benefits.PaymentPageTemplateBenefitsPanelView):
// the panel of a card's additional benefits, drawn from its scene; the program registers it and builds none itself.
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace PaymentPageTemplate.View.Benefits
{
    [SceneResource("PaymentPageTemplate/Benefits/sceneBenefitsPanel.object")]
    public class PaymentPageTemplateBenefitsPanelView : UIControlV3
    {
        public PaymentPageTemplateBenefitsPanelView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }
    }
}

// Stand-in for the payment page library's benefits panel (PaymentPageTemplate.View.Benefits.PaymentPageTemplateBenefitsPanelView):
// the panel of a card's benefits, drawn from its scene; it keeps the benefits it was given to show.
using Monosyne.Content;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API.Model.Benefits;
using PaymentPageTemplate.API.View.Benefits;
using SF.Common.UI;

namespace PaymentPageTemplate.View.Benefits
{
    /// <summary>
    /// SetBenefits replaces all three arrays with the same objects it is passed, so later changes
    /// to them show here, and it stores no view type. Before any call each array is empty.
    /// </summary>
    [SceneResource("PaymentPageTemplate/Benefits/sceneBenefitsPanel.object")]
    public class PaymentPageTemplateBenefitsPanelView : UIControlV3, IPaymentPageTemplateBenefitsPanelView
    {
        public PaymentPageTemplateBenefitsPanelView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public PaymentPageTemplateBenefitModel[] KeyBenefits { get; private set; } = new PaymentPageTemplateBenefitModel[0];

        public PaymentPageTemplateBenefitModel[] AdditionalBenefits { get; private set; } = new PaymentPageTemplateBenefitModel[0];

        public PaymentPageTemplateBenefitModel[] ExtraBenefits { get; private set; } = new PaymentPageTemplateBenefitModel[0];

        public void SetBenefits(PaymentPageTemplateBenefitModel[] keyBenefits, PaymentPageTemplateBenefitModel[] additionalBenefits,
            PaymentPageTemplateBenefitModel[] extraBenefits, PaymentPageTemplateBenefitViewType viewType)
        {
            KeyBenefits = keyBenefits;
            AdditionalBenefits = additionalBenefits;
            ExtraBenefits = extraBenefits;
        }
    }
}

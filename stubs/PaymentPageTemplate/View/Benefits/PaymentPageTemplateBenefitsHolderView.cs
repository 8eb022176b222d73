// Stand-in for the payment page template library's benefits view (PaymentPageTemplate.View.Benefits): shows the
// benefits it is given (no benefit art is drawn here), drawn for a place; it keeps what it shows.
using System.Collections.Generic;
using System.Linq;
using Monosyne.Content;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API.Model.Benefits;
using SF.Common.UI;

namespace PaymentPageTemplate.View.Benefits
{
    [SceneResource("PaymentPageTemplate/Benefits/sceneBenefitsHolder.object")]
    public class PaymentPageTemplateBenefitsHolderView : UIControlV3
    {
        public PaymentPageTemplateBenefitsHolderView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        /// <summary>The benefits shown.</summary>
        public IReadOnlyList<PaymentPageTemplateBenefitModel> Benefits { get; private set; } = new PaymentPageTemplateBenefitModel[0];

        public PaymentPageTemplateBenefitViewType ViewType { get; private set; }

        public void SetBenefits(IEnumerable<PaymentPageTemplateBenefitModel> benefits, PaymentPageTemplateBenefitViewType viewType)
        {
            Benefits = benefits.ToList();
            ViewType = viewType;
        }
    }
}

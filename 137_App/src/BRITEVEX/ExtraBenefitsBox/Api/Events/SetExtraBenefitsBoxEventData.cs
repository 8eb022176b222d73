using BRITEVEX.Payments.API.Model;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API.Model.Benefits;

namespace BRITEVEX.ExtraBenefitsBox.Api.Events
{
    /// <summary>
    /// A payment page's request to show its extra benefits ("ExtraBenefitsBox"/"ExtraBenefitsBox.SetExtraBenefitsOnView"):
    /// the container the box goes in, the benefits, the page's type and the asset pack of its art (its loot box link).
    /// </summary>
    public class SetExtraBenefitsBoxEventData
    {
        public ContainerNode Container { get; set; }

        public PaymentPageTemplateBenefitModel[] Benefits { get; set; } = new PaymentPageTemplateBenefitModel[0];

        public PaymentPageType PaymentPageType { get; set; }

        public string AssetId { get; set; }
    }
}

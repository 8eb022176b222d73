// Stand-in for the payment page template library's benefit adjustments (PaymentPageTemplate.Model.BenefitAdjuster): the
// place whose number of key benefits a list is fitted to.
namespace PaymentPageTemplate.Model.BenefitAdjuster
{
    public enum PaymentPageTemplateBenefitAdjusterType
    {
        ExtraBenefitBox,
        KeyBenefitsMax
    }
}

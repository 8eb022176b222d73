// Stand-in for the payment page template library's places a benefit is drawn in (PaymentPageTemplate.View.Benefits).
namespace PaymentPageTemplate.View.Benefits
{
    public enum PaymentPageTemplateBenefitViewType
    {
        ProductBenefits,
        ExtraBenefitBox
    }
}

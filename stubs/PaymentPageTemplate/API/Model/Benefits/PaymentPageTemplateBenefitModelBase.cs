// Stand-in for the payment page template library's base of the items a benefits list shows
// (PaymentPageTemplate.API.Model.Benefits): a benefit, a separator, a more-info link.
namespace PaymentPageTemplate.API.Model.Benefits
{
    public abstract class PaymentPageTemplateBenefitModelBase
    {
    }
}

// Stand-in for the payment page template library's base of a benefit's data (PaymentPageTemplate.API.Model.Benefits):
// what an option's benefit data is read as.
namespace PaymentPageTemplate.API.Model.Benefits
{
    public abstract class PaymentPageTemplateBenefitDataModelBase
    {
    }
}

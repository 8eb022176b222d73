// Stand-in for the payment page template library's second-currency benefit data (PaymentPageTemplate.API.Model.Benefits):
// the gems an option gives.
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataSecondCurrencyModel : PaymentPageTemplateBenefitDataAmountBase
    {
    }
}

// Stand-in for the payment page template library's coins benefit data (PaymentPageTemplate.API.Model.Benefits): the
// coins an option gives, what they were before the sale and the sale's percentage.
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataCoinsModel : PaymentPageTemplateBenefitDataAmountBase
    {
    }
}

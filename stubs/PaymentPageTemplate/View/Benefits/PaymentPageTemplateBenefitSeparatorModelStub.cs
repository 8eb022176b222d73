// Stand-in for the payment page template library's separator item (PaymentPageTemplate.View.Benefits): a divider
// between the benefits of a list; it has no data.
using PaymentPageTemplate.API.Model.Benefits;

namespace PaymentPageTemplate.View.Benefits
{
    public class PaymentPageTemplateBenefitSeparatorModelStub : PaymentPageTemplateBenefitModelBase
    {
    }
}

// Stand-in for the payment page library's amount benefit data (PaymentPageTemplate.API.Model.Benefits): an amount and
// the size of its package among the page's packages (0 the smallest).
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataAmountBase
    {
        [JsonProperty("amount")]
        public long Amount { get; set; }

        [JsonProperty("packageSizeIndex")]
        public int PackageSizeIndex { get; set; }
    }
}

// Stand-in for the payment page template library's journey benefit data (PaymentPageTemplate.API.Model.Benefits).
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataJourneyModel
    {
        [JsonProperty("amount")]
        public long Amount { get; set; }
    }
}

// Stand-in for the payment page template library's loyalty (status) points benefit data (PaymentPageTemplate.API.Model.Benefits).
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataTrsPointsModel
    {
        [JsonProperty("amount")]
        public long Amount { get; set; }
    }
}

// Stand-in for the payment page template library's hints benefit data (PaymentPageTemplate.API.Model.Benefits).
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataHintsModel
    {
        [JsonProperty("hintsAmount")]
        public long HintsAmount { get; set; }
    }
}

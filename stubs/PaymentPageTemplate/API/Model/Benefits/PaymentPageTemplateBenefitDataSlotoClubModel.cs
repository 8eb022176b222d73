// Stand-in for the payment page template library's club points benefit data (PaymentPageTemplate.API.Model.Benefits).
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataSlotoClubModel
    {
        [JsonProperty("points")]
        public double Points { get; set; }
    }
}

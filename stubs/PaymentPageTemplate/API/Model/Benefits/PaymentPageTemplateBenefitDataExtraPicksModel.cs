// Stand-in for the payment page template library's extra picks benefit data (PaymentPageTemplate.API.Model.Benefits).
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataExtraPicksModel
    {
        [JsonProperty("pickAmount")]
        public long PickAmount { get; set; }
    }
}

// Stand-in for the payment page template library's guard-the-casino booster benefit data
// (PaymentPageTemplate.API.Model.Benefits): the booster spins an option grants.
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataCasinoGuardBoosterModel
    {
        [JsonProperty("spinCount")]
        public int SpinCount { get; set; }
    }
}

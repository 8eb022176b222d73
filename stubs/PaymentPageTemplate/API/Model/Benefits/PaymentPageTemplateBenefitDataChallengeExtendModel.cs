// Stand-in for the payment page template library's challenge extension benefit data
// (PaymentPageTemplate.API.Model.Benefits): the extra spins an option gives a failed challenge (125/Dashes); the field's
// name is guessed.
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataChallengeExtendModel
    {
        [JsonProperty("spinsAmount")]
        public long SpinsAmount { get; set; }
    }
}

// Stand-in for the payment page template library's bonus currency (SlotoBucks) benefit data (PaymentPageTemplate.API.Model.Benefits).
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataSlotoBucksModel
    {
        [JsonProperty("amount")]
        public double Amount { get; set; }
    }
}

// Stand-in for the payment page template library's gift card benefit (PaymentPageTemplate.API.Model.Benefits): how many
// more gift cards an option lets the player collect.
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateAdditionalGiftCardModel
    {
        [JsonProperty("delta")]
        public int Delta { get; set; }
    }
}

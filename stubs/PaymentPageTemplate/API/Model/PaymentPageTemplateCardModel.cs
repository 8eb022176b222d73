// Stand-in for the payment page template library's card (PaymentPageTemplate.API.Model): one card of a card holder, with
// the options it offers.
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model
{
    public class PaymentPageTemplateCardModel
    {
        [JsonProperty("options")]
        public PaymentPageTemplateOptionModel[] Options { get; set; } = new PaymentPageTemplateOptionModel[0];
    }
}

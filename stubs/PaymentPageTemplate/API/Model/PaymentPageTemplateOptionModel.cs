// Stand-in for the framework's payment page option (PaymentPageTemplate.API.Model.PaymentPageTemplateOptionModel): one
// offer a payment page shows: its page attribute (the offer's id at the payment service; 0 is no offer), its price and
// the currency it is paid in.
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model
{
    public class PaymentPageTemplateOptionModel
    {
        [JsonProperty("pageAttributeId")]
        public int PageAttributeId { get; set; }

        [JsonProperty("cost")]
        public double Cost { get; set; }

        [JsonProperty("currencyId")]
        public int CurrencyId { get; set; }
    }
}

// Stand-in for the payment page library's optional price (PaymentPageTemplate.API.Model.OptionalPrice): what an option
// costs when paid in another currency.
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model
{
    public class OptionalPrice
    {
        [JsonProperty("cost")]
        public double Cost { get; set; }
    }
}

// Stand-in for the payment page template library's coins benefit data (PaymentPageTemplate.API.Model.Benefits): the
// coins an option gives, what they were before the sale and the sale's percentage.
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataCoinsModel
    {
        [JsonProperty("amount")]
        public long Amount { get; set; }

        [JsonProperty("wasAmount")]
        public long WasAmount { get; set; }

        [JsonProperty("discountPercentage")]
        public double DiscountPercentage { get; set; }

        /// <summary>Whether the coins are on sale.</summary>
        [JsonIgnore]
        public bool HasDiscount => DiscountPercentage > 0;
    }
}

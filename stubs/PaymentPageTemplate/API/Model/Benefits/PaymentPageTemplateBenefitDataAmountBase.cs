// Stand-in for the payment page library's amount benefit data (PaymentPageTemplate.API.Model.Benefits): an amount and
// the size of its package among the page's packages (0 the smallest), and its sale and promo code, if any.
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataAmountBase
    {
        [JsonProperty("amount")]
        public long Amount { get; set; }

        [JsonProperty("packageSizeIndex")]
        public int PackageSizeIndex { get; set; }

        /// <summary>The amount before the sale (0: no sale).</summary>
        [JsonProperty("wasAmount")]
        public long WasAmount { get; set; }

        /// <summary>The sale's percentage.</summary>
        [JsonProperty("discountPercentage")]
        public double DiscountPercentage { get; set; }

        /// <summary>The promo code's percentage (0: no promo code).</summary>
        [JsonProperty("promocodePercentage")]
        public double PromocodePercentage { get; set; }

        [JsonIgnore]
        public bool HasDiscount => DiscountPercentage > 0;

        [JsonIgnore]
        public bool HasPromoCode => PromocodePercentage > 0;

        /// <summary>The sale's and the promo code's percentages together.</summary>
        [JsonIgnore]
        public double TotalDiscountPercentage => DiscountPercentage + PromocodePercentage;
    }
}

// Stand-in for the payment page template library's dynamic look of a page (PaymentPageTemplate.API.Model): the dynamic
// asset the page's art is loaded from.
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model
{
    public class PaymentPageTemplateDynamicUiModel
    {
        /// <summary>No look of its own.</summary>
        public static readonly PaymentPageTemplateDynamicUiModel Empty = new PaymentPageTemplateDynamicUiModel();

        [JsonProperty("assetId")]
        public string AssetId { get; set; }
    }
}

// Stand-in for the payment page template library's cards pack benefit data (PaymentPageTemplate.API.Model.Benefits).
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataSlotoCardsModel
    {
        /// <summary>No cards (callers compare with it).</summary>
        public static readonly PaymentPageTemplateBenefitDataSlotoCardsModel Empty = new PaymentPageTemplateBenefitDataSlotoCardsModel();

        [JsonProperty("rareness")]
        public int Rareness { get; set; }

        [JsonProperty("count")]
        public int Count { get; set; }

        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }
    }
}

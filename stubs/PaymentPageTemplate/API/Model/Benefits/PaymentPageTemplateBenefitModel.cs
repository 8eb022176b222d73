// Stand-in for the payment page template library's benefit (PaymentPageTemplate.API.Model.Benefits): one thing an
// option gives, by SKU, with its data as the server sent it and the kind of benefit it is (a key benefit, a loot box).
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SF.Common.Model;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitModel : PaymentPageTemplateBenefitModelBase
    {
        [JsonProperty("skuId")]
        public SkuId SkuId { get; set; }

        [JsonProperty("data")]
        public JObject Data { get; set; }

        [JsonProperty("itemType")]
        public PaymentPageTemplateBenefitType ItemType { get; set; }

        /// <summary>The benefit's data as T (null when it has none).</summary>
        public T GetBenefitData<T>() where T : class => Data?.ToObject<T>();

        /// <summary>Whether the benefit is a booster.</summary>
        [JsonIgnore]
        public bool IsBooster => ItemType == PaymentPageTemplateBenefitType.Booster;
    }
}

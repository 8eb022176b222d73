// Stand-in for the payment page template library's card (PaymentPageTemplate.API.Model): one card of a card holder, with
// the options it offers and the benefits it grants.
using Newtonsoft.Json;
using PaymentPageTemplate.API.Model.Benefits;

namespace PaymentPageTemplate.API.Model
{
    public class PaymentPageTemplateCardModel
    {
        /// <summary>What the card sells.</summary>
        [JsonProperty("type")]
        public PaymentPageTemplateCardType Type { get; set; }

        [JsonProperty("options")]
        public PaymentPageTemplateOptionModel[] Options { get; set; } = new PaymentPageTemplateOptionModel[0];

        [JsonProperty("benefits")]
        public PaymentPageTemplateBenefitModel[] Benefits { get; set; } = new PaymentPageTemplateBenefitModel[0];

        /// <summary>No card (a lookup that found none).</summary>
        public static readonly PaymentPageTemplateCardModel Empty = new PaymentPageTemplateCardModel();

        /// <summary>The card's benefits shown in the given place.</summary>
        public PaymentPageTemplateBenefitModel[] GetBenefitsByItemType(PaymentPageTemplateBenefitType itemType) =>
            System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(Benefits, b => b.ItemType == itemType));
    }
}

// Stand-in for the framework's payment page (PaymentPageTemplate.API.Model.PaymentPageTemplateModel): a page of offers
// as the payment page template service reads it; its first option is the page's main offer.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model
{
    public class PaymentPageTemplateModel
    {
        /// <summary>No page (callers compare with it).</summary>
        public static readonly PaymentPageTemplateModel Empty = new PaymentPageTemplateModel();

        public PaymentPageTemplateModel()
        {
        }

        /// <summary>A page of the given card holders, with its look and opening position.</summary>
        public PaymentPageTemplateModel(PaymentPageTemplateCardHolderModel[] cardHolders, PaymentPageTemplateDynamicUiModel dynamicUi, int comfortZonePosition)
        {
            CardHolders = cardHolders;
            DynamicUi = dynamicUi;
            ComfortZonePosition = comfortZonePosition;
        }

        [JsonProperty("options")]
        public List<PaymentPageTemplateOptionModel> Options { get; set; } = new List<PaymentPageTemplateOptionModel>();

        /// <summary>The page's card holders (its places), each with its cards and their options.</summary>
        [JsonProperty("cardHolders")]
        public PaymentPageTemplateCardHolderModel[] CardHolders { get; set; }

        /// <summary>The page's look: the dynamic asset its art comes from.</summary>
        [JsonProperty("dynamicUi")]
        public PaymentPageTemplateDynamicUiModel DynamicUi { get; set; } = PaymentPageTemplateDynamicUiModel.Empty;

        /// <summary>The position of the card the page opens on (-1: the first coins card).</summary>
        [JsonProperty("comfortZonePosition")]
        public int ComfortZonePosition { get; set; } = -1;

        /// <summary>The page's first card (of its first card holder that has one); none when the page has no cards.</summary>
        [JsonIgnore]
        public PaymentPageTemplateCardModel FirstPaymentCard => CardHolders?.SelectMany(h => h.Cards).FirstOrDefault();

        [JsonIgnore]
        public PaymentPageTemplateOptionModel FirstPaymentOption => Options?.FirstOrDefault();

        /// <summary>The page id of the page's first option (its first card's, or its first listed option's); 0 when it has none.</summary>
        [JsonIgnore]
        public int FirstPaymentPageId =>
            (CardHolders?.SelectMany(h => h.Cards).SelectMany(c => c.Options).FirstOrDefault() ?? FirstPaymentOption)?.PaymentPageId ?? 0;
    }
}

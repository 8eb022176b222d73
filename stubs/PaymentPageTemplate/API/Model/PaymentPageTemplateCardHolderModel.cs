// Stand-in for the payment page template library's card holder (PaymentPageTemplate.API.Model): one place on a payment
// page, by its position, with the cards shown there.
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model
{
    public class PaymentPageTemplateCardHolderModel
    {
        /// <summary>No card holder.</summary>
        public static readonly PaymentPageTemplateCardHolderModel Empty = new PaymentPageTemplateCardHolderModel();

        [JsonProperty("positionId")]
        public int PositionId { get; set; }

        [JsonProperty("cards")]
        public PaymentPageTemplateCardModel[] Cards { get; set; } = new PaymentPageTemplateCardModel[0];

        /// <summary>The card that offers the option, or Empty.</summary>
        public PaymentPageTemplateCardModel GetCardByOptionId(int optionId) =>
            System.Linq.Enumerable.FirstOrDefault(Cards, c => System.Linq.Enumerable.Any(c.Options, o => o.OptionId == optionId))
            ?? PaymentPageTemplateCardModel.Empty;
    }
}

using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;

namespace BRITEVEX.PersonalOffers.API.Model
{
    /// <summary>
    /// A personal offer as it is shown and bought: the offer's id and art, and from its payment page the option that
    /// sells it (the card), its price and the coins it gives with their discount. Empty is none (callers compare with it).
    /// </summary>
    public class PersonalOfferViewModel
    {
        public static readonly PersonalOfferViewModel Empty = new PersonalOfferViewModel(string.Empty, string.Empty,
            new PaymentPageTemplateOptionModel(), new PaymentPageTemplateBenefitDataCoinsModel());

        public PersonalOfferViewModel(string offerId, string assetId, PaymentPageTemplateOptionModel paymentCardModel,
            PaymentPageTemplateBenefitDataCoinsModel coinsBenefit)
        {
            OfferId = offerId;
            AssetId = assetId;
            PaymentCardModel = paymentCardModel;
            CoinsBenefit = coinsBenefit;
        }

        public string OfferId { get; }

        public string AssetId { get; }

        /// <summary>The payment page's option that sells the offer.</summary>
        public PaymentPageTemplateOptionModel PaymentCardModel { get; }

        public PaymentPageTemplateBenefitDataCoinsModel CoinsBenefit { get; }

        public double Cost => PaymentCardModel.Cost;

        public double CoinsAmount => CoinsBenefit.Amount;
    }
}

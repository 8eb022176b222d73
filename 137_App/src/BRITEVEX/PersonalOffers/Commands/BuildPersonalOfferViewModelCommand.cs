using System.Linq;
using BRITEVEX.PersonalOffers.API.Commands;
using BRITEVEX.PersonalOffers.API.Model;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using SF.Common.Model;

namespace BRITEVEX.PersonalOffers.Commands
{
    /// <summary>
    /// An offer is sold by the first option of its payment page; the coins it gives (and their discount) are that
    /// option's coins benefit. A page without options cannot sell it: Empty.
    /// </summary>
    public class BuildPersonalOfferViewModelCommand : IBuildPersonalOfferViewModelCommand
    {
        public PersonalOfferViewModel Execute(PersonalOfferModel offer, PaymentPageTemplateModel paymentPage)
        {
            var option = paymentPage?.FirstPaymentOption;
            if (offer == null || offer == PersonalOfferModel.Empty || option == null)
                return PersonalOfferViewModel.Empty;

            var coins = option.MainBenefits
                .Where(b => b.SkuId == SkuId.Coins)
                .Select(b => b.GetBenefitData<PaymentPageTemplateBenefitDataCoinsModel>())
                .FirstOrDefault(b => b != null) ?? new PaymentPageTemplateBenefitDataCoinsModel();

            return new PersonalOfferViewModel(offer.OfferId, offer.AssetId, option, coins);
        }
    }
}

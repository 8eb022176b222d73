using BRITEVEX.PersonalOffers.API.Model;
using PaymentPageTemplate.API.Model;

namespace BRITEVEX.PersonalOffers.API.Commands
{
    /// <summary>Builds how an offer is shown from the offer and its payment page; Empty when the page cannot sell it.</summary>
    public interface IBuildPersonalOfferViewModelCommand
    {
        PersonalOfferViewModel Execute(PersonalOfferModel offer, PaymentPageTemplateModel paymentPage);
    }
}

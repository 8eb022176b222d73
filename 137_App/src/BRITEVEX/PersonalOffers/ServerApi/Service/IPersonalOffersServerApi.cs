/*
 * Two asynchronous calls: Trigger sends a trigger id and gets back the active offers, and Buy
 * sends a store purchase to be confirmed.
 */
using System.Threading.Tasks;
using BRITEVEX.PersonalOffers.API.Requests;
using BRITEVEX.PersonalOffers.ServerApi.Dto;

namespace BRITEVEX.PersonalOffers.ServerApi.Service
{
    /// <summary>The personal offers service's calls (stage_data:personal_offer_service_path).</summary>
    public interface IPersonalOffersServerApi
    {
        Task<PersonalOffersResponseDto> Trigger(PersonalOfferTriggerRequest request);

        /// <summary>
        /// BuyPersonalOfferCommand treats any result other than "OK" as unverified.
        /// </summary>
        Task<PersonalOfferBuyResponseDto> Buy(PersonalOfferBuyRequest request);
    }
}

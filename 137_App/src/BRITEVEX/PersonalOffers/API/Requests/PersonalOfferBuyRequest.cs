using System.Collections.Generic;

namespace BRITEVEX.PersonalOffers.API.Requests
{
    /// <summary>A bought offer sent to the personal offers service: the offer, its page option and the store's purchase.</summary>
    public class PersonalOfferBuyRequest
    {
        public PersonalOfferBuyRequest(string offerId, int pageAttributeId, IDictionary<string, string> purchase)
        {
            OfferId = offerId;
            PageAttributeId = pageAttributeId;
            Purchase = purchase;
        }

        public string OfferId { get; }

        public int PageAttributeId { get; }

        /// <summary>The values the server verifies the store's purchase with.</summary>
        public IDictionary<string, string> Purchase { get; }
    }
}

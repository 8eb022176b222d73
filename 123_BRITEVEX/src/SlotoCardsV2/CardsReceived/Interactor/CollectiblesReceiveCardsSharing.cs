/*
 * Builds share payloads for a cards-received event. The Facebook form and the generic social form
 * carry the same URL parameters: an action of "receive" and the count of cards given at
 * construction. The social form has an empty message and an empty caption.
 */
using System.Collections.Generic;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.Sharing.API.Model.Facebook;
using BRITEVEX.Sharing.API.Model.Social;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Interactor
{
    public class CollectiblesReceiveCardsSharing : ISharing
    {
        readonly int _cardsNumber;

        public CollectiblesReceiveCardsSharing(int cardsNumber)
        {
            _cardsNumber = cardsNumber;
        }

        public FacebookSharing AsFacebookSharing()
        {
            var urlParameters = BuildUrlParameters();
            var sharing = new FacebookSharing("receive", "card", "games.celebrate", "games.victory", urlParameters);
            return sharing;
        }

        public SocialSharing AsSocialSharing()
        {
            var urlParameters = BuildUrlParameters();
            string message = string.Empty;
            string caption = string.Empty;
            var sharing = new SocialSharing(message, caption, urlParameters);
            return sharing;
        }

        public SharingEvent SharingEvent => SharingEvent.Receive;

        /// <summary>
        /// A new dictionary is built on each call, so the two share forms never hold the same
        /// instance. For example, a share built for 3 cards gives cards_number "3" in both forms.
        /// </summary>
        private Dictionary<string, string> BuildUrlParameters()
        {
            return new Dictionary<string, string>
            {
                {"action", "receive"},
                {"cards_number", _cardsNumber.ToString()}
            };
        }
    }
}

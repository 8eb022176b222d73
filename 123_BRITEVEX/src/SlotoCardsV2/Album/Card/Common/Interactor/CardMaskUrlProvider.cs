/*
 * Chooses the mask image URL for a card state and view size through the URL resolver. Slotomizer
 * cards take the image name from their shiny state's config, and all other cards use their own
 * config.
 */
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.Interactor
{
    internal class CardMaskUrlProvider : ICardMaskUrlProvider
    {
        private ICardUrlResolver _cardUrlResolver;

        public CardMaskUrlProvider(ICardUrlResolver cardUrlResolver)
        {
            this._cardUrlResolver = cardUrlResolver;
        }

        public string GetMaskImageUrl(CardState cardState, CardViewType cardViewType)
        {
            // This choice depends on the card type alone, so a Slotomizer card needs
            // ShinyVersionInfo with a shiny state here.
            var imageUrl = cardState.Config.Type == SlotoCardType.Slotomizer ?
                cardState.ShinyVersionInfo.ShinyCardState.Config.ImageUrl : cardState.Config.ImageUrl;
            // Any view type other than Small gets the big mask.
            switch (cardViewType)
            {
                case CardViewType.Small:
                    return this._cardUrlResolver.GetSmallMaskImageUrl(imageUrl);
                default:
                    return this._cardUrlResolver.GetBigMaskImageUrl(imageUrl);
            }
        }
    }
}

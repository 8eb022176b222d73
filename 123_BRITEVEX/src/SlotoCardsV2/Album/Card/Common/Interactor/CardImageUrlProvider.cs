/*
 * Chooses the card image URL for a card state and view size, delegating the file naming to the URL
 * resolver. Puzzle pieces have their own image, shiny cards can take their image from the shiny
 * state's config, and the view type selects the small or big variant.
 */
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.Interactor
{
    internal class CardImageUrlProvider : ICardImageUrlProvider
    {
        private ICardUrlResolver _cardUrlResolver;

        public CardImageUrlProvider(ICardUrlResolver cardUrlResolver)
        {
            this._cardUrlResolver = cardUrlResolver;
        }

        public string GetImageUrl(CardState cardState, CardViewType cardViewType, bool useShinyUrl)
        {
            // Puzzle pieces always get the puzzle image, whatever the view type or shiny flag.
            if (cardState.Config.Type == SlotoCardType.PuzzlePiece)
            {
                return this._cardUrlResolver.GetPuzzleImageUrl(cardState.Config.ImageUrl);
            }

            // With useShinyUrl set, the shiny card state must be present, because its config
            // replaces the card's own.
            var imageConfig = useShinyUrl ? cardState.ShinyVersionInfo.ShinyCardState.Config : cardState.Config;

            // Any view type other than Small gets the big image.
            switch (cardViewType)
            {
                case CardViewType.Small:
                    return this._cardUrlResolver.GetSmallCardImageUrl(imageConfig.ImageUrl);
                default:
                    return this._cardUrlResolver.GetBigCardImageUrl(imageConfig.ImageUrl);
            }
        }
    }
}

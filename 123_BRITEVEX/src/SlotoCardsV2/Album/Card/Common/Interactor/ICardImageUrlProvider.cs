/*
 * Resolves a card's image URL from its state and view type, with a flag that selects the shiny
 * URL.
 */
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.Interactor
{
    public interface ICardImageUrlProvider
    {
        string GetImageUrl(CardState cardState, CardViewType cardViewType, bool useShinyUrl);
    }
}

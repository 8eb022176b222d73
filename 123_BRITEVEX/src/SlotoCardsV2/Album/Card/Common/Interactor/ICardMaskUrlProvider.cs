/*
 * Resolves a card's mask image URL from its state and view type, small or big.
 */
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.Interactor
{
    public interface ICardMaskUrlProvider
    {
        string GetMaskImageUrl(CardState cardState, CardViewType cardViewType);
    }
}

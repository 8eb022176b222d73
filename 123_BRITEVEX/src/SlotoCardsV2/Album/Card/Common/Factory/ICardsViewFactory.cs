/*
 * Creates card views. Big and small views are made from a card type and a view version, and
 * indicated views default to the Small type and the New version. Plain and indicated external
 * views take no arguments.
 */
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.API.Card;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory
{
    public interface ICardsViewFactory
    {
        ICardView CreateBigCardView(SlotoCardType slotoCardType, CardViewVersion viewVersion);
        ICardView CreateSmallCardView(SlotoCardType slotoCardType, CardViewVersion viewVersion);
        IIndicatedCardView CreateIndicatedCardView(SlotoCardType cardType, CardViewType cardViewType = CardViewType.Small, CardViewVersion cardViewVersion = CardViewVersion.New);
        IExternalCardView CreateExternalCardView();
        IExternalCardView CreateExternalIndicatedCardView();
    }
}

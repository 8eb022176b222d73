/*
 * Builds the card info presentation root from a show-card-info context.
 */
using BRITEVEX.SlotoCardsV2.API.Card.Info;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Bootstrap
{
    internal interface ICardInfoBuilder
    {
        PresentationRoot Build(IShowCardInfoContext context);
    }
}

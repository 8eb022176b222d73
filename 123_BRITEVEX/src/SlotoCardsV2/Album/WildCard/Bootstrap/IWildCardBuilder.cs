/*
 * Builds a PresentationRoot for the wild card feature from an IShowWildCardContext, synchronously.
 */
using BRITEVEX.Viper;
using BRITEVEX.SlotoCardsV2.API.WildCard;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Bootstrap
{
    internal interface IWildCardBuilder
    {
        PresentationRoot Build(IShowWildCardContext context);
    }
}

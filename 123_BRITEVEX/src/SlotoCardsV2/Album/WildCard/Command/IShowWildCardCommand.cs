/*
 * Shows the wild card feature asynchronously for a given IShowWildCardContext.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.API.WildCard;


namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Command
{
    internal interface IShowWildCardCommand
    {
        Task Execute(IShowWildCardContext context);
    }
}

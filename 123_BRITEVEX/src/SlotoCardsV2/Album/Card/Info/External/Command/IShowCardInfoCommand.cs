/*
 * Shows card info for a given context as an awaitable command.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.API.Card.Info;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Command
{
    internal interface IShowCardInfoCommand
    {
        Task Execute(IShowCardInfoContext context);
    }
}

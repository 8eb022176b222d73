using BRITEVEX.SlotoCardsV2.Album.History.Common.Model;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.History.Command
{
    /// <summary>
    /// Fetches the state of recently received cards.
    /// </summary>
    internal interface IGetNewCardsStateCommand
    {
        Task<RecentCardsState> Execute();
    }
}

/*
 * Starts a new album iteration as a parameterless awaitable command.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.RecompletionV2
{
    public interface IStartNewIterationCommand
    {
        Task Execute();
    }
}

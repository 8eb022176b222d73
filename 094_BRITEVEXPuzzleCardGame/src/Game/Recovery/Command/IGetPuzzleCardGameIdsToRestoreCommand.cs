/*
 * Asynchronously fetches an array of game id strings for a given game type, taking a cancellation
 * token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.PuzzleCardGame.Game.Recovery.Command
{
    public interface IGetPuzzleCardGameIdsToRestoreCommand
    {
        Task<string[]> Execute(string gameType, CancellationToken cancellationToken);
    }
}

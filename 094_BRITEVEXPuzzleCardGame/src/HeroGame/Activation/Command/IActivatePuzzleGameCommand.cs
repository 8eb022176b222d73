/*
 * Takes a hero id, an activation source and a stop token, and asynchronously returns a string.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Activation.Command
{
    public interface IActivatePuzzleGameCommand
    {
        Task<string> Execute(int heroId, string activationSource, CancellationToken stopToken);
    }
}

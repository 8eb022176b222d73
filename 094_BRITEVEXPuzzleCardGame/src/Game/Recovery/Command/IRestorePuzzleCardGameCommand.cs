/*
 * Command that takes a view context, a game type and a cancellation token, and asynchronously
 * completes with Unit.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.UI;

namespace BRITEVEX.PuzzleCardGame.Game.Recovery.Command
{
    public interface IRestorePuzzleCardGameCommand
    {
        Task<Unit> Execute(IViewContext viewContext, string gameType, CancellationToken cancellationToken);
    }
}

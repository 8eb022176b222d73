/*
 * Shows the ace machine for an album in a view context. The call is awaitable, can be cancelled
 * and returns Unit.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.AceMachine.Command
{
	public interface IShowAceMachineCommand
	{
        Task<Unit> Execute(IViewContext viewContext, int albumId, CancellationToken cancellationToken);
    }
}

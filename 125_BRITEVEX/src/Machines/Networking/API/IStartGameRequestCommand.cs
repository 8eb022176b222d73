/*
 * Sends the start-game request for a game id under a cancellation token and a view context, and
 * returns the response with a Completed, Cancelled or Invalid state.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Networking.API
{
    public interface IStartGameRequestCommand
    {
        Task<MachinesRequestResult<StartGameResponseEx>> Execute(int gameId, CancellationToken token, IViewContext viewContext);
    }
}

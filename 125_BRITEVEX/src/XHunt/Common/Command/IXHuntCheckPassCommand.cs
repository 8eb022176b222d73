/*
 * Asynchronously returns a boolean pass check for the given chase id, with cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Common.Command
{
    public interface IXHuntCheckPassCommand
    {
        Task<bool> Execute(string chaseId, CancellationToken token);
    }
}

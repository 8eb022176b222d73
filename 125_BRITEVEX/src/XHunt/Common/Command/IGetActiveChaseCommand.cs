/*
 * Loads the active chase state, optionally forcing an update; the result can be null.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Common.Command
{
    public interface IGetActiveChaseCommand
    {
        Task<XHuntChaseState?> Execute(bool forceUpdate, CancellationToken stopToken);
    }
}

/*
 * Loads one chase's state (not the brief form) by id, optionally forcing an update; the result can
 * be null.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Common.Command
{
    public interface IXHuntLoadChaseStateCommand
    {
        Task<XHuntChaseState?> Execute(string chaseId, bool forceUpdate, CancellationToken stopToken);
    }
}

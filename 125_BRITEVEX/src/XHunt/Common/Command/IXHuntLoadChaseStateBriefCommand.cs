/*
 * Loads the brief state of one chase by id, optionally forcing an update; the result can be null.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Common.Command
{
    public interface IXHuntLoadChaseStateBriefCommand
    {
        Task<XHuntChaseStateBrief?> Execute(string chaseId, bool forceUpdate, CancellationToken stopToken);
    }
}

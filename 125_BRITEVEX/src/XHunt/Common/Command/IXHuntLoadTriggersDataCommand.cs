/*
 * Loads trigger configs as a read-only list, with cancellation; the result can be null, which
 * callers must treat apart from an empty list.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Common.Command
{
    public interface IXHuntLoadTriggersDataCommand
    {
        Task<IReadOnlyList<XHuntChaseTriggerConfig>?> Execute(CancellationToken token);
    }
}

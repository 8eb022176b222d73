/*
 * Contract for loading the trophy state model of one machine by id, cancellable by token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Trophies.Common.Model;

namespace BRITEVEX.Trophies.Common.Command
{
    public interface ILoadTrophiesStateCommand
    {
        Task<TrophiesStateModel> Load(int machineId, CancellationToken token);
    }
}

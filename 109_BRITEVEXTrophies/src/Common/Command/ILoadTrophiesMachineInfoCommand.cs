/*
 * Contract for loading machine info by machine id, with a boolean result and cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Trophies.Common.Command
{
    public interface ILoadTrophiesMachineInfoCommand
    {
        Task<bool> Load(int machineId, CancellationToken token);
    }
}

/*
 * Asynchronous setup for a machine id that the given CancellationToken can cancel.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Components.EarlyInitialization
{
    public interface IEarlyInitialization
    {
        Task Initialize(int machineId, CancellationToken token);
    }
}

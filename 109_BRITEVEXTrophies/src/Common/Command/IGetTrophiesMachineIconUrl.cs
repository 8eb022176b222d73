/*
 * Contract for fetching a machine icon URL by machine id, cancellable by token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Trophies.Common.Command
{
    public interface IGetTrophiesMachineIconUrl
    {
        Task<string> Execute(int machineId, CancellationToken token);
    }
}

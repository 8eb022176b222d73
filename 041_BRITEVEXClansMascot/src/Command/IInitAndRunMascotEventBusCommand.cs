/*
 * Runs an init-and-run request DTO and returns a UnitSerializable from the EventBus library; it
 * takes a cancellation token source for cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events.Data;
using BRITEVEX.ClansMascot.Contracts;

namespace BRITEVEX.ClansMascot.Command
{
    public interface IInitAndRunMascotEventBusCommand
    {
        Task<UnitSerializable> Execute(InitAndRunMascotRequestDto dto, CancellationTokenSource cts);
    }
}

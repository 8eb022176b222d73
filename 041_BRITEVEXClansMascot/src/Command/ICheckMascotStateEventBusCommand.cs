/*
 * Turns a status request DTO into a status response; it takes a cancellation token source, not a
 * token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Contracts;

namespace BRITEVEX.ClansMascot.Command
{
    public interface ICheckMascotStateEventBusCommand
    {
        Task<GetMascotStatusResponseDto> Execute(GetMascotStatusRequestDto dto, CancellationTokenSource cts);
    }
}

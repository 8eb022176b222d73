/*
 * Declares a cancellable asynchronous command that returns the clan wall unread counter as a data
 * contract.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Contracts;

namespace BRITEVEX.Clans.Arena.Commands
{
    public interface IGetClanWallUnreadCountCommand
    {
        Task<ClanWallUnreadCounterDto> Execute(CancellationToken stopToken);
    }
}

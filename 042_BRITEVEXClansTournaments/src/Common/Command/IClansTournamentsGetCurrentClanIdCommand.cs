/*
 * Declares a cancellable async command that completes with a string, the current clan id.
 */
using System.Threading;
using System.Threading.Tasks;
namespace BRITEVEX.ClansTournaments.Common.Command
{
    public interface IClansTournamentsGetCurrentClanIdCommand
    {
        Task<string> Execute(CancellationToken stopToken);
    }
}

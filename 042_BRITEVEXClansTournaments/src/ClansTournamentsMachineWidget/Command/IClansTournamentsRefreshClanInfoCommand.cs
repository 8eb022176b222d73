/*
 * Declares an async command that takes the own clan id and a CancellationToken and completes with
 * a bool.
 */
using System.Threading;
using System.Threading.Tasks;
namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Command
{
    public interface IClansTournamentsRefreshClanInfoCommand
    {
        Task<bool> Execute(string ownClanId, CancellationToken stopToken);
    }
}

/*
 * Declares an async command that takes a clan id and a CancellationToken and completes with a
 * bool.
 */
using System.Threading;
using System.Threading.Tasks;
namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Command
{
    public interface IRefreshClansTournamentShortInfoStateCommand
    {
        Task<bool> Execute(string clanId, CancellationToken stopToken);
    }
}

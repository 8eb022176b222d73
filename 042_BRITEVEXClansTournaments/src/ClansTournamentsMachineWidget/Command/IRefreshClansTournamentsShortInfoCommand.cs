/*
 * Declares an async command with the same shape as the short info state command: a clan id and a
 * CancellationToken in, and a Task<bool> out.
 */
using System.Threading;
using System.Threading.Tasks;
namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Command
{
    public interface IRefreshClansTournamentsShortInfoCommand
    {
        Task<bool> Execute(string clanId, CancellationToken stopToken);
    }
}

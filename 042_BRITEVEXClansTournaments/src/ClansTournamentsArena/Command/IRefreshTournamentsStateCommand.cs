/*
 * Asynchronous command that refreshes tournament state for a given clan id, returning a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Command
{
  public interface IRefreshTournamentsStateCommand
  {
    Task<bool> Execute(string clanId, CancellationToken stopToken);
  }
}

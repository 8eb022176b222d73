/*
 * Asynchronous command that updates tournament bundles, accepting cancellation and returning a
 * bool result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Command
{
  public interface IUpdateTournamentBundlesCommand
  {
    Task<bool> Execute( CancellationToken stopToken );
  }
}

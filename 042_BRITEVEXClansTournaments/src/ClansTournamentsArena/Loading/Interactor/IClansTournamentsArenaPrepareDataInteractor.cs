/*
 * Prepares the arena's tournament data asynchronously, accepting cancellation and returning a bool
 * result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor
{
  public interface IClansTournamentsArenaPrepareDataInteractor
  {
    Task<bool> PrepareTournamentsArenaData( CancellationToken stopToken );
  }
}

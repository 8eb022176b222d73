/*
 * Prepares the arena's reward data asynchronously, accepting cancellation and returning a bool
 * result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor
{
  public interface IClansTournamentsArenaPrepareRewardsInteractor
  {
    Task<bool> PrepareTournamentsRewardsData( CancellationToken stopToken );
  }
}

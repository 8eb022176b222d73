/*
 * Loads the live arena's assets asynchronously, accepting cancellation and returning a bool
 * result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor
{
  public interface IClansTournamentsArenaAssetsLoadingInteractor
  {
    Task<bool> LoadClansTournamentsAssets( CancellationToken stopToken );
  }
}

/*
 * Loads the ended arena's assets asynchronously, accepting cancellation and returning a bool
 * result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor
{
  public interface IClansTournamentsEndedArenaAssetsLoadingInteractor
  {
    Task<bool> LoadClansTournamentsEndedArenaAssets( CancellationToken stopToken );
  }
}

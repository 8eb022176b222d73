/*
 * Loads and saves clan member avatars asynchronously, accepting cancellation and returning a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor
{
  public interface IClansTournamentsLoadMembersAvatarsInteractor
  {
    Task<bool> LoadAndSaveClanMemberAvatar( CancellationToken cancellationToken );
  }
}

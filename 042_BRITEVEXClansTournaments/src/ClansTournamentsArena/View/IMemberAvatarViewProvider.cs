/*
 * Creates member avatar views asynchronously, one per call.
 */
using System.Threading.Tasks;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View
{
  public interface IMemberAvatarViewProvider
  {
    Task<IClansTournamentsMemberAvatarView> Provide();
  }
}

/*
 * Returns clan member avatars as an array of strings.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor
{
  public interface IClansTournamentsGetMembersAvatarsInteractor
  {
    string[] GetAvatars();
  }
}

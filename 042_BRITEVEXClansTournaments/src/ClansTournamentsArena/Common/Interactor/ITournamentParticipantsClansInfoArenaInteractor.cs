/*
 * Looks up a participant clan's info model by clan id, or the own clan's.
 */
using BRITEVEX.ClansTournaments.Common.Model;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Common.Interactor
{
  public interface ITournamentParticipantsClansInfoArenaInteractor
  {
    TournamentParticipantClanInfoModel GetClanInfo(string clanId);

    TournamentParticipantClanInfoModel GetOwnClanInfo();
  }
}

/*
 * Data for the ended arena: the own clan's info model, its participant model, and the info models
 * of all participant clans.
 */
using BRITEVEX.ClansTournaments.Common.Model;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Common.Interactor
{
  public interface IClansTournamentsEndedArenaDataInteractor
  {
    TournamentParticipantClanInfoModel GetOwnClanInfoModel();

    ClansTournamentParticipantsModel GetOwnParticipantModel();

    TournamentParticipantClanInfoModel[] GetParticipantsClanModels();
  }
}

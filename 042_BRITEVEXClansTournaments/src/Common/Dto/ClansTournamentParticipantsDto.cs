/*
 * One clan's standing in a tournament: its id, rank and progress.
 */
namespace BRITEVEX.ClansTournaments.Common.Dto
{
  public class ClansTournamentParticipantsDto
  {
    public string clanId;
    public int rank;
    public long progress;
  }
}

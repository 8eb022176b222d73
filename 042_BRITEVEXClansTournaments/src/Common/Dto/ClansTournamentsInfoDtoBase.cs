/*
 * Fields shared by tournament DTOs; tournamentEndsInMillis holds the remaining milliseconds.
 */
using SF.Common.Dto;

namespace BRITEVEX.ClansTournaments.Common.Dto
{
  public class ClansTournamentsInfoDtoBase : IDto
  {
    public string tournamentId;
    public long tournamentEndsInMillis;
    public string assetId;
  }
}

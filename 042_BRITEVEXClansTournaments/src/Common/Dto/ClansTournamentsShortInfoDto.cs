/*
 * Short tournament info: the base fields plus the clan's rank.
 */
namespace BRITEVEX.ClansTournaments.Common.Dto
{
  public class ClansTournamentsShortInfoDto : ClansTournamentsInfoDtoBase
  {
    public int rank;
  }
}

/*
 * Full tournament info for a clan: the base fields plus the clans group id, participant standings,
 * rewards and an available win reward.
 */
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Dto;

namespace BRITEVEX.ClansTournaments.Common.Dto
{
  public class ClansTournamentInfoDto : ClansTournamentsInfoDtoBase
  {
    public string clansGroupId;
    public ClansTournamentParticipantsDto[] participants;
    public ClansTournamentRewardDto[] rewards;
    public ClansTournamentsWinDto availableReward;
  }
}

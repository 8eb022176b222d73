/*
 * Reward DTO extended with the reward id that builders require non-empty.
 */
using BRITEVEX.ClansTournaments.Common.Dto;

namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Dto
{
    public class ClansTournamentsWinDto : ClansTournamentRewardDto
    {
        public string rewardId;
    }
}

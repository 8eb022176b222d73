/*
 * Short profile payload that carries only the player's medal entries.
 */
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;

namespace BRITEVEX.PlayerProfile.Trophies.Model.Dto
{
    public class PlayerProfileShortDto : PlayerProfileDetailsDataSourceDto
    {
        public PlayerProfileTrophiesItemDto[] medals;
    }
}

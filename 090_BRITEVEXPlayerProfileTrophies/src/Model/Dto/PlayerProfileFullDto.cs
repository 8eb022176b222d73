/*
 * Full trophies payload: medal entries by type plus the ids of eligible machines.
 */
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;

namespace BRITEVEX.PlayerProfile.Trophies.Model.Dto
{
    public class PlayerProfileFullDto : PlayerProfileDetailsDataBaseDto
    {
        public PlayerProfileTrophiesItemDto[] medals;
        public int[] machines;
    }
}

/*
 * Carries a player's user bonuses in aggregate, on top of the shared profile details fields.
 */
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;
using BRITEVEX.UserBonuses.API.Frontend.Dto;

namespace BRITEVEX.PlayerProfile.Inbox.Dto
{
    public class PlayerProfileBonusesDataDto : PlayerProfileDetailsDataBaseDto
    {
        public UserBonusDto[] aggregate;
    }
}

/*
 * Carries a player's mystery bonuses in aggregate, on top of the shared profile details fields.
 */
using BRITEVEX.MysteryGift.API.Service.Dto;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;

namespace BRITEVEX.PlayerProfile.Inbox.Dto
{
    public class PlayerProfileMysteryBonusesDataDto : PlayerProfileDetailsDataBaseDto
    {
        public MysteryBonusDto[] aggregate;
    }
}

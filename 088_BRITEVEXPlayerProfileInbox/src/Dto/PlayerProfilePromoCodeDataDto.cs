/*
 * Carries a player's promo code entries on top of the shared profile details fields.
 */
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;
using BRITEVEX.PromoCodes.API.Dto;

namespace BRITEVEX.PlayerProfile.Inbox.Dto
{
    public class PlayerProfilePromoCodeDataDto : PlayerProfileDetailsDataBaseDto
    {
        public PromoCodeItem[] promocodesInfo;
    }
}

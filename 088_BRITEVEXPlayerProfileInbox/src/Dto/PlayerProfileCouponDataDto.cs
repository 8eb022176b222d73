/*
 * Carries a player's coupon items, which InboxGroupsModelBuilder filters down to gift types and
 * sorts by quantity.
 */
using System.Collections.Generic;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;

namespace BRITEVEX.PlayerProfile.Inbox.Dto
{
    public class PlayerProfileCouponDataDto : PlayerProfileDetailsDataBaseDto
    {
        public IEnumerable<PlayerProfileCouponItemDto> aggregate;
    }
}

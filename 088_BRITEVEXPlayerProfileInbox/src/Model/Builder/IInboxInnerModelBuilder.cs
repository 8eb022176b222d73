/*
 * Contract that maps each source kind to one inbox item. Coupon DTOs, user bonuses, XHunt expired
 * bonuses, mystery gifts, promo codes and video ads each have their own Build method returning the
 * common InboxInnerModelBase. BuildFriendsPermission takes no input.
 */
using BRITEVEX.PlayerProfile.Inbox.Dto;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.MysteryGift.API.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem.InnerTypes;
using BRITEVEX.PromoCodes.API.Model;
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.XHunt.Api.Model;

namespace BRITEVEX.PlayerProfile.Inbox.Model.Builder
{
    public interface IInboxInnerModelBuilder
    {
        InboxInnerModelBase BuildCoupon(PlayerProfileCouponItemDto dto);

        InboxInnerModelBase BuildBonus(UserBonus bonus);

        InboxInnerModelBase BuildXHuntExpiredBonus(XHuntUserBonusInfo bonus);

        InboxInnerModelBase BuildMysteryBonus(MysteryGiftBonusModel mysteryBonus);

        InboxInnerModelBase BuildPromoCode(PromoCodeModel model);

        InboxInnerModelBase BuildVideoAd(AdModel model);

        InboxInnerModelBase BuildFriendsPermission();
    }
}

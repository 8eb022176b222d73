/*
 * Contract that combines coupon data with lists of user bonuses, XHunt expired bonuses, mystery
 * gifts and promo codes, plus the extend-gifts and ad models, to produce the list of inbox groups.
 * A final flag controls friends-permission handling.
 */
using System.Collections.Generic;
using BRITEVEX.PlayerProfile.Inbox.Dto;
using BRITEVEX.PlayerProfile.Inbox.Model.Group;
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.XHunt.Api.Model;
using BRITEVEX.MysteryGift.API.Model;
using BRITEVEX.PromoCodes.API.Model;

namespace BRITEVEX.PlayerProfile.Inbox.Model.Builder
{
    public interface IInboxGroupModelBuilder
    {
        List<InboxGroupModel> Build(PlayerProfileCouponDataDto couponsDto, List<UserBonus> bonuses, List<XHuntUserBonusInfo> xHuntExpiredBonuses, List<MysteryGiftBonusModel> mysteryBonuses, List<PromoCodeModel> promoCodes, InboxExtendGiftsModel inboxExtendGiftsModel, AdModel adModel,bool needFriendsPermissions);
    }
}

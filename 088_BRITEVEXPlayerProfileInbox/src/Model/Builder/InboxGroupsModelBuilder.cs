/*
 * Turns a player's coupons, bonuses, expired XHunt bonuses, mystery gifts, promo codes, video ad
 * and friends-permission prompt into inbox groups. Build creates one inner item per entry, then
 * walks InboxStaticConfig.AllGroupsConfiguration in array order, each group claiming the
 * unassigned items its filters accept. A claimed item takes its filter's priority, which sorts it
 * within the group and keeps later groups from taking it. Only non-empty groups are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.PlayerProfile.Inbox.Dto;
using BRITEVEX.PlayerProfile.Inbox.Model.Configuration;
using BRITEVEX.PlayerProfile.Inbox.Model.Group;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.RewardedVideos.API.Model;
using SF.Common.Utils;
using BRITEVEX.Games.API.Service.Dto;
using BRITEVEX.GiftCoupons.API;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.API.Service.Dto;
using BRITEVEX.MysteryGift.API.Model;
using BRITEVEX.MysteryGift.API.Service.Dto;
using BRITEVEX.PromoCodes.API.Model;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.UserBonuses.API.Service.Dto;
using BRITEVEX.XHunt.Api.Model;
using XLog;

namespace BRITEVEX.PlayerProfile.Inbox.Model.Builder
{
    public class InboxGroupsModelBuilder : IInboxGroupModelBuilder
    {
        private readonly IInboxInnerModelBuilder _innerModelBuilder;

        private Logger Log = LogManager.Default.GetLogger("InboxGroupsModelBuilder");

        public InboxGroupsModelBuilder(IInboxInnerModelBuilder innerModelBuilder)
        {
            _innerModelBuilder = innerModelBuilder;
        }

        public List<InboxGroupModel> Build(PlayerProfileCouponDataDto couponsDto, List<UserBonus> bonuses,
            List<XHuntUserBonusInfo> xHuntExpiredBonuses, List<MysteryGiftBonusModel> mysteryBonuses,
            List<PromoCodeModel> promoCodes, InboxExtendGiftsModel inboxExtendGiftsModel, AdModel adModel,
            bool needFriendsPermission)
        { 
            var coupons = PrepareCoupons(couponsDto);

            // Expired XHunt bonuses, the video ad and the friends-permission item are not counted
            // here, so when they are the only content the result is empty.
            if (!coupons.Any() && !bonuses.Any() && !mysteryBonuses.Any() && !promoCodes.Any())
            {
                return new List<InboxGroupModel>(0);
            }

            var groupModels = new List<InboxGroupModel>();
            var innerModels = BuildInnerModels(coupons, bonuses, xHuntExpiredBonuses, mysteryBonuses,
                promoCodes, adModel, needFriendsPermission);

            var configs = InboxStaticConfig.AllGroupsConfiguration;

            for (var cfgIndex = 0; cfgIndex < configs.Length; cfgIndex++)
            {
                var groupConfig = configs[cfgIndex];

                // Priority -1 marks an item no earlier group has claimed, so when two groups could
                // accept an item, the one earlier in the config array takes it.
                var groupItems = innerModels
                    .Where(im => im.Priority == -1 && groupConfig.IsItemInThisGroup(im)).ToList();

                // GetPriorityForItem gives the accepting filter's index. OrderBy is stable, so
                // equal priorities keep build order: coupons by descending quantity, then bonuses,
                // XHunt bonuses, mystery gifts, promo codes, ad, friends prompt.
                groupItems.ForEach(gi => gi.Priority = groupConfig.GetPriorityForItem(gi));
                groupItems = groupItems.OrderBy(gi => gi.Priority).ToList();

                InboxExtendGiftsModel innerModel = null;

                // Only the GiftAfterPurchase group carries the extend-gifts model; every other
                // group is built with null.
                if (groupConfig.GroupType == InboxGroupType.GiftAfterPurchase)
                {
                    innerModel = inboxExtendGiftsModel;
                }

                groupModels.Add(new InboxGroupModel(groupConfig.GroupType, groupItems, innerModel));
                innerModels.RemoveAll(model => groupItems.Contains(model));
            }

            // Groups created with zero inner items are dropped here rather than skipped inside the
            // loop.
            return groupModels.Where(m => m.AmountOfInnerItems > 0).ToList();
        }

        private List<PlayerProfileCouponItemDto> PrepareCoupons(PlayerProfileCouponDataDto couponsDto)
        {
            var coupons = new List<PlayerProfileCouponItemDto>();
            // A null DTO or aggregate is logged and yields an empty list; otherwise only Gift,
            // AmazonGift, GMGift and gift-card types are kept.
            if (couponsDto?.aggregate != null)
            {
                coupons = couponsDto.aggregate.Where(coupon =>
                    coupon.typeId == CouponType.Gift || coupon.typeId == CouponType.AmazonGift ||
                    coupon.typeId == CouponType.GMGift || coupon.typeId.IsGiftCardType()).ToList();
            }
            else
            {
                Log.Error("Coupons data is null!");
            }

            coupons = coupons.OrderByDescending(coupon => coupon.quantity).ToList();
            return coupons;
        }

        private List<InboxInnerModelBase> BuildInnerModels(List<PlayerProfileCouponItemDto> coupons,
            List<UserBonus> bonuses, List<XHuntUserBonusInfo> xHuntExpiredBonuses,
            List<MysteryGiftBonusModel> mysteryBonuses, List<PromoCodeModel> promoCodes,
            AdModel adModel, bool needFriendsPermission)
        {
            var innerModels = new List<InboxInnerModelBase>();
            coupons.Each(item => { innerModels.Add(_innerModelBuilder.BuildCoupon(item)); });
            bonuses.Each(item => { innerModels.Add(_innerModelBuilder.BuildBonus(item)); });
            xHuntExpiredBonuses.Each(item => { innerModels.Add(_innerModelBuilder.BuildXHuntExpiredBonus(item)); });
            mysteryBonuses.Each(item => { innerModels.Add(_innerModelBuilder.BuildMysteryBonus(item)); });
            promoCodes.Each(item => { innerModels.Add(_innerModelBuilder.BuildPromoCode(item)); });

            // The ad and friends-permission items are appended last, so they trail data-backed
            // items sharing their group priority.
            if (adModel.CanBeShown)
            {
                innerModels.Add(_innerModelBuilder.BuildVideoAd(adModel));
            }

            if (needFriendsPermission)
            {
                innerModels.Add(_innerModelBuilder.BuildFriendsPermission());
            }

            return innerModels;
        }
    }
}

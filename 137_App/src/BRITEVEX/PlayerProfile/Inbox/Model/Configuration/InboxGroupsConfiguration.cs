/*
 * Builds the Inbox's fixed list of groups and installs it in InboxStaticConfig once the Autofac
 * container is built. Each group is a group type, a flag and one or more filters over coupons,
 * bonuses or item sources. Create only describes the list; the module's build callback is what
 * puts it in place. Until a container built with this module exists, this code has not filled that
 * setting.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.Group;

namespace BRITEVEX.PlayerProfile.Inbox.Model.Configuration
{
    /// <summary>
    /// The Inbox's groups, in the order they claim their items (InboxStaticConfig.AllGroupsConfiguration, which must be
    /// set before an Inbox is built): gift cards, the friends permission prompt, the rewarded video, mystery gifts,
    /// promo codes, the hunts' expired rewards, support compensations, SlotoBucks, mini-games, and the coin gifts.
    /// </summary>
    public static class InboxGroupsConfiguration
    {
        /// <summary>
        /// Each call returns a new array with new filters, so an assigned list shares no instances
        /// with an earlier one. The second argument is false only for the friends-permission and
        /// rewarded-video groups. Every bonus filter is widened with WithAnySkuId, and the coins
        /// group mixes coupon and bonus filters.
        /// </summary>
        public static InboxGroupConfiguration[] Create() => new[]
        {
            new InboxGroupConfiguration(InboxGroupType.GiftAfterPurchase, true,
                new InboxCouponFilter(CouponType.GiftCardVBucks1, CouponType.GiftCardWinZogeld, CouponType.GiftCardGamerHubTopup,
                    CouponType.GiftCardGooglePlayTopup, CouponType.GiftCardNetflix, CouponType.GiftCardTargetGiftCard,
                    CouponType.GiftCardMGAP1)),
            new InboxGroupConfiguration(InboxGroupType.FriendsPermission, false,
                new InboxSpecificSourceFilter(InboxItemDataSourceType.FriendPermissions)),
            new InboxGroupConfiguration(InboxGroupType.RewardedVideos, false,
                new InboxSpecificSourceFilter(InboxItemDataSourceType.RewardedVideo)),
            new InboxGroupConfiguration(InboxGroupType.MysteryGift, true,
                new InboxSpecificSourceFilter(InboxItemDataSourceType.MysteryGift)),
            new InboxGroupConfiguration(InboxGroupType.PromoCodes, true,
                new InboxSpecificSourceFilter(InboxItemDataSourceType.PromoCode)),
            new InboxGroupConfiguration(InboxGroupType.Recovery, true,
                new InboxSpecificSubSourceFilter(InboxItemDataSubSourceType.XHuntExpiredBonus)),
            new InboxGroupConfiguration(InboxGroupType.Support, true,
                new InboxBonusFilter(BonusTypeId.COMPENSATION).WithAnySkuId(),
                new InboxBonusFilter(BonusTypeId.COMPENSATION_PACKAGE).WithAnySkuId(),
                new InboxBonusFilter(BonusTypeId.SkuCompensation).WithAnySkuId()),
            new InboxGroupConfiguration(InboxGroupType.SlotoBucks, true,
                new InboxBonusFilter(BonusTypeId.SlotoBucks).WithAnySkuId()),
            new InboxGroupConfiguration(InboxGroupType.MiniGames, true,
                new InboxBonusFilter(BonusTypeId.PACHINKO).WithAnySkuId(),
                new InboxBonusFilter(BonusTypeId.BALLINKO).WithAnySkuId(),
                new InboxBonusFilter(BonusTypeId.WHAMMY_MINIGAME).WithAnySkuId(),
                new InboxBonusFilter(BonusTypeId.SilverLionMinigame).WithAnySkuId(),
                new InboxBonusFilter(BonusTypeId.ShinyShowMinigame).WithAnySkuId()),
            new InboxGroupConfiguration(InboxGroupType.Coins, true,
                new InboxCouponFilter(CouponType.Gift, CouponType.AmazonGift, CouponType.GMGift),
                new InboxBonusFilter(BonusTypeId.SkuGift).WithAnySkuId(),
                new InboxBonusFilter(BonusTypeId.ClientEvent).WithAnySkuId())
        };
    }

    /// <summary>Sets the Inbox's groups when the container is built.</summary>
    public class InboxGroupsConfigurationModule : IModuleBootstrapper
    {
        /// <summary>
        /// Adds no service registration of its own; it only queues the callback.
        /// </summary>
        public void Register(ContainerBuilder builder)
        {
            // The callback runs after the container is built and ignores the container it is
            // given. Building another container with this module replaces the static list with a
            // fresh one.
            builder.RegisterBuildCallback(container => InboxStaticConfig.AllGroupsConfiguration = InboxGroupsConfiguration.Create());
        }
    }
}

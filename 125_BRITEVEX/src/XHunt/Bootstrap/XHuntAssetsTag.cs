/*
 * Constants for hunt asset tags (arena, triggers, widget, payment offer, milestone reward and
 * notification) and for two dynamic asset names for the offer and milestone reward backgrounds.
 */
namespace BRITEVEX.XHunt.Bootstrap
{
    internal static class XHuntAssetsTag
    {
        /// <summary>
        /// Tags mix underscores and hyphens, so copy each string exactly as written.
        /// </summary>
        public const string XHuntAssetTag = "xhunt_arena";
        public const string XHuntTriggersAssetTag = "xhunt_triggers";
        public const string XHuntWidgetAssetTag = "xhunt-widget";
        public const string XHuntOfferTag = "xhunt-payment";
        public const string XHuntMilestoneRewardTag = "xhunt-milestone-reward";
        public const string XHuntNotificationTag = "xhunt_notification";
    }

    internal static class XHuntDynamicAssetNames
    {
        public const string OfferBg = "xhunt_payment_bg";
        public const string MilestoneRewardBg = "milestone_reward_background";
    }
}

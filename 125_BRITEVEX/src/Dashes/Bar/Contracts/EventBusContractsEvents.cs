/*
 * Names the dashes bar event-bus notifications for tabs, the max offer and its payment restore,
 * feature state, info and arena opening, and the complete animation; each value is the constant
 * name minus Notification.
 */
namespace BRITEVEX.Dashes.Bar.Contracts
{
    static class EventBusContractsEvents
    {
        public const string ChangesDashesTabNotification = "ChangesDashesTab";
		
        public const string ShowDashMaxOfferNotification = "ShowDashMaxOffer";
        public const string ProcessFeatureStateNotification = "ProcessFeatureState";
        public const string OpenInfoNotification = "OpenInfo";
        public const string MaxOfferPaymentRestoredNotification = "MaxOfferPaymentRestored";
        public const string OpenDashesArenaNotification = "OpenDashesArena";
        public const string PlayCompleteAnimationNotification = "PlayCompleteAnimation";
        public const string DashesTabChangedNotification = "DashesTabChanged";
    }
}

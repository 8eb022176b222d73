/*
 * Event bus names linking this currency feature with player profile and payment topics.
 * Notifications cover purchase attempts, info page and navigation events, confirm popup choices,
 * payment redirects, onboarding and gift collection failures.
 */
namespace BRITEVEX.SlotoBucks.Contracts
{
    internal static class EventBusContractsTopics
    {
        /// <summary>
        /// Each topic value is the shared dotted prefix plus the constant name without its SM
        /// prefix and Topic suffix, e.g. SMPaymentsTopic maps to Payments.
        /// </summary>
        public const string SMSlotoBucksTopic = "BRITEVEX.SlotoBucks";
        public const string SMPlayerProfileTopic = "BRITEVEX.PlayerProfile";
        public const string SMPaymentPageTopic = "BRITEVEX.PaymentPage";
        public const string SMPaymentsTopic = "BRITEVEX.Payments";
    }

    internal static class EventBusContractsEvents
    {
        /// <summary>
        /// Each event value is the constant name minus its Notification suffix.
        /// </summary>
        public const string TryToPurchaseForOptionalCurrencyNotification = "TryToPurchaseForOptionalCurrency";
        public const string ShowInfoPagesNotification = "ShowInfoPages";
        public const string NavigatedToPageNotification = "NavigatedToPage";
        public const string PlayerProfileClosedNotification = "PlayerProfileClosed";
        public const string NavigationToPageStartedNotification = "NavigationToPageStarted";
        public const string PaymentPageWasOpenedNotification = "PaymentPageWasOpened";
        public const string IsAnyOptionForOptionalCurrencyNotification = "IsAnyOptionForOptionalCurrency";
        public const string SlotoBucksInfoPageOpenedNotification = "SlotoBucksInfoPageOpened";
        public const string SlotoBucksInfoPageClosedNotification = "SlotoBucksInfoPageClosed";
        public const string UserMadeChoiceOnSlotoBucksConfirmPopupNotification = "UserMadeChoiceOnSlotoBucksConfirmPopup";
        public const string ConfirmSlotoBucksPopupWasOpenedNotification = "ConfirmSlotoBucksPopupWasOpened";
        public const string RedirectToPaymentPageNotification = "RedirectToPaymentPage";
        public const string MainOnboardingShownNotification = "MainOnboardingShown";
        public const string CollectSlotoBucksGiftWasFailedNotification = "CollectSlotoBucksGiftWasFailed";
    }
}

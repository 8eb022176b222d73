// ReSharper disable once CheckNamespace


namespace BRITEVEX.PlayerProfile.Inbox.Contracts
{
    /// <summary>
    /// Event-bus notification names held as compile-time constants. Each value equals its
    /// constant's name without the Notification suffix, and new entries should follow the same
    /// pattern.
    /// </summary>
    internal static class EventBusContractsEvents
    {
        public const string UserBonusMfeSlotSkuStartCollectingNotification = "UserBonusMfeSlotSkuStartCollecting";
        public const string MfeMachineSkuDataNotification = "MfeMachineSkuData";
        public const string GetCurrencyBalanceNotification = "GetCurrencyBalance";
        public const string RedirectToPaymentPageNotification = "RedirectToPaymentPage";
        public const string CollectSlotoBucksGiftWasFailedNotification = "CollectSlotoBucksGiftWasFailed";
    }
}

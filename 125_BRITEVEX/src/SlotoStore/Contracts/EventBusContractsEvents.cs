/*
 * Holds the notification names the store module sends or listens for on its event bus, kept as
 * compile-time string constants.
 */
namespace BRITEVEX.SlotoStore.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string OpenSlotoStoreNotification = "OpenSlotoStore";

        /// <summary>
        /// These two values equal the StampCards contract strings, so both sides must change
        /// together.
        /// </summary>
        public const string ShowPaymentPageFaceliftStampAnimationsNotification = "ShowPaymentPageFaceliftStampAnimations";
        public const string RemovePaymentPageFaceliftStampsNotification = "RemovePaymentPageFaceliftStamps";
        public const string PaymentPageWasOpenedNotification = "PaymentPageWasOpened";

        public const string IsAnyOptionForOptionalCurrencyNotification = "IsAnyOptionForOptionalCurrency";
    }
}

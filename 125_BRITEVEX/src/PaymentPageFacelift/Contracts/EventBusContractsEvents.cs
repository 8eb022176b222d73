/*
 * Internal string constants that name event bus events for stamp cards, the payment page and a
 * store.
 */
namespace BRITEVEX.PaymentPageFacelift.Contracts
{
    /// <summary>
    /// Each value is its constant name without the Notification suffix, for example
    /// "PaymentPageWasOpened".
    /// </summary>
    internal static class EventBusContractsEvents
    {
        //Stamp cards
        public const string ShowPaymentPageFaceliftStampAnimationsNotification = "ShowPaymentPageFaceliftStampAnimations";
        public const string RemovePaymentPageFaceliftStampsNotification = "RemovePaymentPageFaceliftStamps";

        // Payment page
        public const string PaymentPageWasOpenedNotification = "PaymentPageWasOpened";
        public const string IsAnyOptionForOptionalCurrencyNotification = "IsAnyOptionForOptionalCurrency";


        public const string OpenSlotoStoreNotification = "OpenSlotoStore";
    }
}

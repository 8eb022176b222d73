/*
 * Stamp card event bus names; the two payment page facelift values match the store module's
 * constants, while the two extra benefits box names are not declared by the store module.
 */
namespace BRITEVEX.StampCards.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string ShowPaymentPageFaceliftStampAnimationsNotification = "ShowPaymentPageFaceliftStampAnimations";
        public const string RemovePaymentPageFaceliftStampsNotification = "RemovePaymentPageFaceliftStamps";
        public const string ExtraBenefitsBoxStampsShownNotification = "ExtraBenefitsBoxStampsShown";
        public const string RemoveExtraBenefitsBoxStampsNotification = "RemoveExtraBenefitsBoxStamps";
    }
}

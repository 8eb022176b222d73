/*
 * Event bus name for the currency balance event. The value is the constant's name without the
 * Notification suffix.
 */
namespace BRITEVEX.SecondCurrency.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string GetCurrencyBalanceNotification = "GetCurrencyBalance";
    }
}

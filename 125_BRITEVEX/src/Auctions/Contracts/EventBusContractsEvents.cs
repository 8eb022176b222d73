/*
 * Holds one event name; its value drops the member's Notification suffix.
 */
namespace BRITEVEX.Auctions.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string GetLoginInAppsWaitingToShowAmountNotification = "GetLoginInAppsWaitingToShowAmount";
    }
}

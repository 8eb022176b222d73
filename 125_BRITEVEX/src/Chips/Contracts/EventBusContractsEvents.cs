/*
 * Names the event-bus notifications for chips progress and prize pool data; each constant name
 * ends in Notification while its value drops that suffix, as in GetProgressData.
 */
namespace BRITEVEX.Chips.Contracts
{
    static class EventBusContractsEvents
    {
        public const string GetProgressDataNotification = "GetProgressData";
        public const string SubscribeProgressDataNotification = "SubscribeProgressData";
        public const string UnsubscribeProgressDataNotification = "UnsubscribeProgressData";
        public const string UpdateProgressDataNotification = "UpdateProgressData";
        public const string GetPrizePoolDataNotification = "GetPrizePoolData";
    }
}

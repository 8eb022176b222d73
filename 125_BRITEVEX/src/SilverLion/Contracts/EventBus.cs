/*
 * Event bus names for this feature: one topic string and the notification name for the tap game
 * closing.
 */
namespace BRITEVEX.SilverLion.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMSilverLionTopic = "BRITEVEX.SilverLion";
    }

    internal static class EventBusContractsEvents
    {
        public const string SilverLionTapGameClosedNotification = "SilverLionTapGameClosed";
    }
}

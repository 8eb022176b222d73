/*
 * Names the event-bus notification for a Maas route change.
 */
namespace BRITEVEX.ChooseYourOwnFeature.Contracts
{
    static class EventBusContractsEvents
    {
        public const string MaasRouteChangedNotification = "MaasRouteChanged";
    }
}

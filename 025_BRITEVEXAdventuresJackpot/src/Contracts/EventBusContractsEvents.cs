/*
 * Holds one internal string constant naming an event bus notification.
 */
namespace BRITEVEX.AdventuresJackpot.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string GetAdventuresDataNotification = "GetAdventuresData";
    }
}

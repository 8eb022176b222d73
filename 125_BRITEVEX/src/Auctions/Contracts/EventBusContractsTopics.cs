/*
 * Holds one topic name for the event bus, the plain text InApps.
 */
namespace BRITEVEX.Auctions.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string InAppsTopic = "InApps";
    }
}

/*
 * Stamp cards topic name, matching the value the store module declares.
 */
namespace BRITEVEX.StampCards.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMStampCardsTopic = "BRITEVEX.StampCards";
    }
}

/*
 * Holds the event bus topic name constant used by the trophy contracts.
 */
namespace BRITEVEX.Trophies.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMSagaTopic = "BRITEVEX.Saga";
    }
}

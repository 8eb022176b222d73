/*
 * Holds the event-bus topic name for the chips feature.
 */
namespace BRITEVEX.Chips.Contracts
{
    static class EventBusContractsTopics
    {
        public const string SMChipsTopic = "BRITEVEX.Chips";
    }
}

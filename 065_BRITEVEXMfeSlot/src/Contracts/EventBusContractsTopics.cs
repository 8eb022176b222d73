/*
 * Holds the topic name used for the slot feature on the event bus.
 */
namespace BRITEVEX.MfeSlot.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMMfeSlotTopic = "BRITEVEX.MfeSlot";
    }
}

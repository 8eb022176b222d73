/*
 * Holds the internal slot event-bus topic name.
 */
namespace BRITEVEX.ChooseYourOwnFeature.Contracts
{
    static class EventBusContractsTopics
    {
        public const string InternalSlotTopic = "InternalSlot";
    }
}

/*
 * Internal constant for the event bus topic name "BRITEVEX.Pachinko".
 */
namespace BRITEVEX.Pachinko.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMPachinkoTopic = "BRITEVEX.Pachinko";
    }
}

/*
 * Holds the dashes and dashes bar event-bus topic names.
 */
namespace BRITEVEX.Dashes.Bar.Contracts
{
    static class EventBusContractsTopics
    {
        public const string SMDashesTopic = "BRITEVEX.Dashes";
        public const string SMDashesBarTopic = "BRITEVEX.Dashes.Bar";
    }
}

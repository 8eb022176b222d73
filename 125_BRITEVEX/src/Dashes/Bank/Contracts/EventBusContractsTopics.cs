/*
 * Holds the bar topic name, identical to the bar contracts' SMDashesBarTopic.
 */
namespace BRITEVEX.Dashes.Bank.Contracts
{
    static class EventBusContractsTopics
    {
        public const string SMDashesBarTopic = "BRITEVEX.Dashes.Bar";
    }
}

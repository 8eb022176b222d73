/*
 * Event bus topic name for the second-currency feature.
 */
namespace BRITEVEX.SecondCurrency.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMSecondCurrencyTopic = "BRITEVEX.SecondCurrency";
    }
}

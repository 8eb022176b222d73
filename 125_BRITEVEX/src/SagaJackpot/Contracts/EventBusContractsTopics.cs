/*
 * Topic names for the saga, saga jackpot and machines topics. Each value is the namespace prefix
 * followed by a feature name.
 */
namespace BRITEVEX.SagaJackpot.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMSagaTopic = "BRITEVEX.Saga";
        public const string SMSagaJackpotTopic = "BRITEVEX.SagaJackpot";
        public const string SMMachinesTopic = "BRITEVEX.Machines";
    }
}

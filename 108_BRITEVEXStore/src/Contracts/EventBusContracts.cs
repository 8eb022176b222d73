/*
 * Names the event-bus topic and the event on which payment-page reset requests arrive.
 */
namespace BRITEVEX.Store.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMStoreTopic = "BRITEVEX.Store";
    }

    internal static class EventBusContractsEvents
    {
        public const string ResetPaymentPageNotification = "ResetPaymentPage";
    }   
}

/*
 * Event bus topic names; the stamp cards value matches the one the StampCards module declares.
 */
namespace BRITEVEX.SlotoStore.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMSlotoStoreTopic = "BRITEVEX.SlotoStore";

        public const string SMStampCardsTopic = "BRITEVEX.StampCards";

        public const string SMPaymentPageTopic = "BRITEVEX.PaymentPage";
    }
}

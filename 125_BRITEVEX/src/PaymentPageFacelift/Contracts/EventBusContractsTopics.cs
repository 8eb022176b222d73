/*
 * Three internal topic names, each made of the prefix "BRITEVEX." and a feature name.
 */
namespace BRITEVEX.PaymentPageFacelift.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMStampCardsTopic = "BRITEVEX.StampCards";
        public const string SMPaymentPageTopic = "BRITEVEX.PaymentPage";
        public const string SMSlotoStoreTopic = "BRITEVEX.SlotoStore";
    }
}

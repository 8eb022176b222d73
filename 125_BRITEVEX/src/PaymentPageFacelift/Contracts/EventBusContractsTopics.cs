namespace BRITEVEX.PaymentPageFacelift.Contracts
{
    /// <summary>
    /// Event bus topics the payment page uses.
    /// </summary>
    internal static class EventBusContractsTopics
    {
        public const string SMStampCardsTopic = "SM.StampCards";
        public const string SMPaymentPageTopic = "SM.PaymentPage";
        public const string SMSlotoStoreTopic = "SM.SlotoStore";
    }
}

/*
 * Constant strings for the payment page: a topic name and event names for opening, closing, and
 * getting the cached page or template model.
 */
namespace BRITEVEX.PaymentPageFacelift.API
{
    public static class PaymentPageEvents
    {
        public const string Topic = "PaymentPageTopic";
        
        public const string PaymentPageOpened = "PaymentPageOpened";
        public const string PaymentPageClosed = "PaymentPageClosed";
        public const string GetCachedPaymentPage = "GetCachedPaymentPage";
        public const string GetPaymentPageTemplateModel = "GetPaymentPageTemplateModel";
    }
}

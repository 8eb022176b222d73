// Stand-in for the payment page library's named SKUs (PaymentPageTemplate.API.PaymentPageTemplateSkusConstants).
using SF.Common.Model;

namespace PaymentPageTemplate.API
{
    public static class PaymentPageTemplateSkusConstants
    {
        /// <summary>The second currency (gems).</summary>
        public const SkuId SecondCurrency = SkuId.SECOND_CURRENCY;
    }
}

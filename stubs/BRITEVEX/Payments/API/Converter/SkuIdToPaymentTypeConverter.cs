// Stand-in for the framework's SKU to payment kind mapping (BRITEVEX.Payments.API.Converter.SkuIdToPaymentTypeConverter):
// what a store purchase of the SKU pays for, sent with its transaction. A second-currency (gems) package is bought from its
// own page; every other SKU from a payment page.
using BRITEVEX.Payments.API.Model;
using SF.Common.Model;

namespace BRITEVEX.Payments.API.Converter
{
    public static class SkuIdToPaymentTypeConverter
    {
        public static PaymentType Convert(SkuId skuId)
        {
            return skuId == SkuId.SecondCurrencyPackage ? PaymentType.SecondCurrencyPackage : PaymentType.PaymentPage;
        }
    }
}

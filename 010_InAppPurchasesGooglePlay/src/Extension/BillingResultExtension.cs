/*
 * Shorthand checks that compare a BillingResult's response code with Ok and with UserCancel.
 */
using Android.BillingClient.Api;

namespace InAppPurchases.GooglePlay.Extension
{
    static class BillingResultExtension
    {
        public static bool IsOk(this BillingResult result)
        {
            return result.ResponseCode == BillingResponseCode.Ok;
        }

        public static bool IsUserCanceled(this BillingResult result)
        {
            return result.ResponseCode == BillingResponseCode.UserCancel;
        }
    }
}

// Stand-in for Google Play Billing's result types (Android.BillingClient.Api.BillingResult, BillingResponseCode):
// the response code and debug message the billing service answers with.
namespace Android.BillingClient.Api
{
    public enum BillingResponseCode
    {
        ServiceTimeout = -3,
        FeatureNotSupported = -2,
        ServiceDisconnected = -1,
        Ok = 0,
        UserCancel = 1,
        /// <summary>The same code as UserCancel; 010's callers name it both ways.</summary>
        UserCanceled = UserCancel,
        ServiceUnavailable = 2,
        BillingUnavailable = 3,
        ItemUnavailable = 4,
        DeveloperError = 5,
        Error = 6,
        ItemAlreadyOwned = 7,
        ItemNotOwned = 8,
    }

    public class BillingResult : Java.Lang.Object
    {
        internal BillingResult(BillingResponseCode responseCode, string debugMessage)
        {
            ResponseCode = responseCode;
            DebugMessage = debugMessage ?? string.Empty;
        }

        public virtual BillingResponseCode ResponseCode { get; }

        public virtual string DebugMessage { get; }

        public override string ToString() => $"Response Code: {ResponseCode}, Debug Message: {DebugMessage}";
    }
}

// Stand-in for Google Play Billing's request parameters and consume result (Android.BillingClient.Api.BillingFlowParams,
// ConsumeParams, AcknowledgePurchaseParams, ConsumeResult).
namespace Android.BillingClient.Api
{
    public class BillingFlowParams : Java.Lang.Object
    {
        private BillingFlowParams()
        {
        }

        public virtual SkuDetails SkuDetails { get; private set; }

        public static Builder NewBuilder() => new Builder();

        public class Builder : Java.Lang.Object
        {
            private readonly BillingFlowParams _params = new BillingFlowParams();

            public virtual Builder SetSkuDetails(SkuDetails skuDetails)
            {
                _params.SkuDetails = skuDetails;
                return this;
            }

            /// <summary>
            /// Build returns the builder's own instance, so setters called after Build still change
            /// it; the library's builders make a new object. ConsumeParams and
            /// AcknowledgePurchaseParams below do the same.
            /// </summary>
            public virtual BillingFlowParams Build() => _params;
        }
    }

    public class ConsumeParams : Java.Lang.Object
    {
        private ConsumeParams()
        {
        }

        public virtual string PurchaseToken { get; private set; }

        public static Builder NewBuilder() => new Builder();

        public class Builder : Java.Lang.Object
        {
            private readonly ConsumeParams _params = new ConsumeParams();

            public virtual Builder SetPurchaseToken(string purchaseToken)
            {
                _params.PurchaseToken = purchaseToken;
                return this;
            }

            public virtual ConsumeParams Build() => _params;
        }
    }

    public class AcknowledgePurchaseParams : Java.Lang.Object
    {
        private AcknowledgePurchaseParams()
        {
        }

        public virtual string PurchaseToken { get; private set; }

        public static Builder NewBuilder() => new Builder();

        public class Builder : Java.Lang.Object
        {
            private readonly AcknowledgePurchaseParams _params = new AcknowledgePurchaseParams();

            public virtual Builder SetPurchaseToken(string purchaseToken)
            {
                _params.PurchaseToken = purchaseToken;
                return this;
            }

            public virtual AcknowledgePurchaseParams Build() => _params;
        }
    }

    public class ConsumeResult : Java.Lang.Object
    {
        public ConsumeResult(BillingResult billingResult, string purchaseToken)
        {
            BillingResult = billingResult;
            PurchaseToken = purchaseToken;
        }

        public virtual BillingResult BillingResult { get; }

        public virtual string PurchaseToken { get; }
    }
}

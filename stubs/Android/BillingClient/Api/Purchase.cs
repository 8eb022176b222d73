// Stand-in for Google Play Billing's purchase (Android.BillingClient.Api.Purchase, PurchaseState and
// Purchase.PurchasesResult): a purchase as the Play store reports it, read from its JSON, with the store's signature.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Android.BillingClient.Api
{
    public enum PurchaseState
    {
        UnspecifiedState = 0,
        Purchased = 1,
        Pending = 2,
    }

    public class Purchase : Java.Lang.Object
    {
        private readonly JObject _json;

        public Purchase(string jsonPurchaseInfo, string signature)
        {
            OriginalJson = jsonPurchaseInfo;
            Signature = signature;
            _json = JObject.Parse(jsonPurchaseInfo);
        }

        public virtual string OriginalJson { get; }

        public virtual string Signature { get; }

        public virtual string Sku => (string)_json["productId"];

        public virtual string OrderId => (string)_json["orderId"];

        public virtual string PurchaseToken => (string)(_json["purchaseToken"] ?? _json["token"]);

        public virtual PurchaseState PurchaseState => (PurchaseState)(int)(_json["purchaseState"] ?? 1);

        public virtual bool IsAcknowledged => (bool)(_json["acknowledged"] ?? true);

        public virtual bool IsAutoRenewing => (bool)(_json["autoRenewing"] ?? false);

        public override string ToString() => "Purchase. Json: " + OriginalJson;

        /// <summary>
        /// Unlike the library's PurchasesResult, this one has no ResponseCode of its own; read it
        /// from BillingResult.
        /// </summary>
        public class PurchasesResult : Java.Lang.Object
        {
            public PurchasesResult(BillingResult billingResult, IList<Purchase> purchasesList)
            {
                BillingResult = billingResult;
                PurchasesList = purchasesList;
            }

            public virtual BillingResult BillingResult { get; }

            /// <summary>Null when the query failed.</summary>
            public virtual IList<Purchase> PurchasesList { get; }
        }
    }
}

// Stand-in for Google Play Billing's product details (Android.BillingClient.Api.SkuDetails, SkuDetailsParams,
// QuerySkuDetailsResult): a product of the app's Play catalog with its price in the player's currency.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Android.BillingClient.Api
{
    /// <summary>
    /// Only these four fields are read here; the library's SkuDetails also exposes title,
    /// description, micro-unit price and more from the same JSON.
    /// </summary>
    public class SkuDetails : Java.Lang.Object
    {
        private readonly JObject _json;

        public SkuDetails(string jsonSkuDetails)
        {
            OriginalJson = jsonSkuDetails;
            _json = JObject.Parse(jsonSkuDetails);
        }

        public virtual string OriginalJson { get; }

        public virtual string Sku => (string)_json["productId"];

        /// <summary>"inapp" or "subs".</summary>
        public virtual string Type => (string)_json["type"];

        /// <summary>The formatted price with its currency symbol, e.g. "$0.99".</summary>
        public virtual string Price => (string)_json["price"];

        public virtual string PriceCurrencyCode => (string)_json["price_currency_code"];

        public override string ToString() => "SkuDetails: " + OriginalJson;
    }

    public class SkuDetailsParams : Java.Lang.Object
    {
        private SkuDetailsParams()
        {
        }

        public virtual IList<string> SkusList { get; private set; }

        public virtual string SkuType { get; private set; }

        public static Builder NewBuilder() => new Builder();

        public class Builder : Java.Lang.Object
        {
            private readonly SkuDetailsParams _params = new SkuDetailsParams();

            public virtual Builder SetSkusList(IList<string> skusList)
            {
                _params.SkusList = new List<string>(skusList);
                return this;
            }

            public virtual Builder SetType(string type)
            {
                _params.SkuType = type;
                return this;
            }

            /// <summary>
            /// Build returns the builder's own instance, so later setter calls still change the
            /// built params.
            /// </summary>
            public virtual SkuDetailsParams Build() => _params;
        }
    }

    public class QuerySkuDetailsResult : Java.Lang.Object
    {
        public QuerySkuDetailsResult(BillingResult result, IList<SkuDetails> skuDetails)
        {
            Result = result;
            SkuDetails = skuDetails;
        }

        public virtual BillingResult Result { get; }

        /// <summary>Null when the query failed.</summary>
        public virtual IList<SkuDetails> SkuDetails { get; }
    }
}

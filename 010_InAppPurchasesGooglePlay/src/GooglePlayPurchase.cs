/*
 * Google Play purchase record holding the order id, original JSON, signature and token. It counts
 * as valid only when the JSON, signature and token are all non-empty. It exposes the JSON and
 * signature as values under the keys signedData and signature.
 */
using System.Collections.Generic;
using System.Text;

namespace InAppPurchases.GooglePlay
{
    public class GooglePlayPurchase: Purchase
    {
        public string OrderId;
        public string PurchaseOriginalJson;
        public string PurchaseSignature;
        public string PurchaseToken;
        
        /// <summary>
        /// Instances can be created only inside this assembly.
        /// </summary>
        internal GooglePlayPurchase() { }
        
        public override PurchaseType PurchaseType => PurchaseType.GooglePlay;
        public override bool IsValid => !(string.IsNullOrEmpty(PurchaseOriginalJson) || string.IsNullOrEmpty(PurchaseSignature) || string.IsNullOrEmpty(PurchaseToken));
        
        public override string[] GetUniqueKeys()
        {
            // These key names match the entries that GetValues adds.
            return new[] { "signedData", "signature" };
        }
        
        public override IDictionary<string, string> GetValues()
        {
            var values = new Dictionary<string, string>();
            values.Add("signedData", PurchaseOriginalJson);
            values.Add("signature", PurchaseSignature);
            return values;
        }
        
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(base.ToString());

            // Only the JSON and signature are appended, and only when they are non-empty; the
            // order id and token are left out.
            if (!string.IsNullOrEmpty(PurchaseOriginalJson)) builder.AppendFormat(", PurchaseOriginalJson: {0}", PurchaseOriginalJson);
            if (!string.IsNullOrEmpty(PurchaseSignature)) builder.AppendFormat(", PurchaseSignature: {0}", PurchaseSignature);
            return builder.ToString();
        }
    }
}

/*
 * Pairs a Google Play billing result with an optional purchase list and formats both for logging.
 * The base class keeps the result and forwards its success and user-cancel checks to extension
 * methods on it. The derived class adds a purchase list that is never null and appends each
 * purchase's SKU after the base text.
 */
using System.Collections.Generic;
using System.Text;
using Android.BillingClient.Api;
using InAppPurchases.GooglePlay.Extension;

namespace InAppPurchases.GooglePlay.Adapters
{
    using Purchase = global::Android.BillingClient.Api.Purchase;

    /// <summary>
    /// Wraps billing-library operation result. Stores billing result code and
    /// debug message provided by Google Play billing service.
    /// </summary>
    public abstract class BillingClientResultBase
    {
        public readonly BillingResult BillingResult;

        protected BillingClientResultBase(BillingResult billingResult)
        {
            BillingResult = billingResult;
        }

        /// <summary>
        /// Gets was operation completed successfully.
        /// </summary>
        public bool IsOk() { return BillingResult.IsOk(); }

        /// <summary>
        /// Gets was operation cancelled by the user.
        /// </summary>
        public bool IsUserCancelled() { return BillingResult.IsUserCanceled(); }

        public override string ToString()
        {
            return $"ResponseCode = {BillingResult.ResponseCode}, debugMessage = {BillingResult.DebugMessage}";
        }
    }
    
    public class BillingClientResult : BillingClientResultBase
    {
        public readonly IList<Purchase> PurchaseList;

        public BillingClientResult(BillingResult billingResult, IList<Purchase>? purchaseList): base(billingResult)
        {
            // A null list becomes an empty one, so callers can read Count or iterate without a
            // null check.
            PurchaseList = purchaseList ?? new List<Purchase>();
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(base.ToString());
            sb.Append($", {nameof(PurchaseList)} = [");

            var n = PurchaseList.Count;
            // A comma goes after every entry but the last, so SKUs a and b print as "[a,b]", and
            // an empty list prints "[]".
            for (var i = 0; i < n; i++)
            {
                // A null purchase adds no text but still gets its separator.
                sb.Append(PurchaseList[i]?.Sku);
                if (i != (n - 1)) sb.Append($",");
            }

            sb.Append($"]");
            return sb.ToString();
        }
    }
}

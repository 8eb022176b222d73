/*
 * The public entry point for Google Play billing. It owns a BillingService and an Inventory cache
 * and turns raw billing results into return values, observer callbacks and typed exceptions. A
 * purchase runs a SKU lookup (cache first, then a query that fills the cache), launches the
 * billing flow, maps the response code, and extracts the single resulting purchase. Acknowledge
 * and consume validate the token and return only the response code. Purchase queries notify the
 * observer and return an empty list rather than null. Capabilities reflects the inner service's
 * most recent Initialize.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.BillingClient.Api;

using InAppPurchases.Android.Common;
using InAppPurchases.GooglePlay.Adapters;
using InAppPurchases.GooglePlay.Exceptions;
using InAppPurchases.GooglePlay.Extension;
using InAppPurchases.GooglePlay.Model;

using XLog;

namespace InAppPurchases.GooglePlay
{
    using Purchase = global::Android.BillingClient.Api.Purchase;

    public class GooglePlayBillingService: IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("GooglePlayBillingService");

        private readonly IGooglePlayPurchaseObserver _purchaseObserver;
        private readonly BillingService _service;
        
        public GooglePlayBillingService(IActivity activity, IGooglePlayPurchaseObserver purchaseObserver)
        {
            // In this class the cache is filled by GetAndCacheSkuDetails and read by GetSkuDetail.
            Inventory = new Inventory();
            _purchaseObserver = purchaseObserver;
            _service = new BillingService(activity.Activity, purchaseObserver);
        }
        
        public BillingServiceCapabilities Capabilities => _service.Capabilities;
        
        public Inventory Inventory { get; }

        public async Task<BillingServiceCapabilities> Initialize()
        {
            return await _service.Initialize().ConfigureAwait(false);
        }

        public async Task<Purchase> PurchaseProduct(string sku, ItemType type, string developerPayload = null)
        {
            var skuDetails = await GetSkuDetail(sku, type).ConfigureAwait(false);
            // A null here means the query succeeded but returned no details for this SKU; a failed
            // query has already thrown a BillingException from inside GetSkuDetail.
            if (skuDetails == null) {
                throw new BillingException($"Can not find product '{sku}'");
            }

            BillingClientResult result;
            try {
                result = await _service.LaunchBillingFlow(skuDetails).ConfigureAwait(false);
            } catch (Exception e) {
                // Any failure launching the flow, including a failed connection, is reported as a
                // store view failure and rethrown wrapped with the SKU in the message.
                _purchaseObserver.OnLaunchStoreViewFailed(e.ToString());
                throw new BillingException($"Purchase request failed for sku '{sku}'", e);
            }

            // A cancel is reported before the generic failure check, so the observer hears a cancel
            // rather than a failure.
            if (result.IsUserCancelled()) {
                _purchaseObserver.OnPurchaseCanceled(result.BillingResult.DebugMessage);
                throw new PurchaseCanceledException("Purchase canceled", result);
            }

            if (!result.IsOk()) {
                _purchaseObserver.OnPurchaseFailed(result.BillingResult.DebugMessage,
                    $"Google Play returned an error response (status code: '{result.BillingResult.ResponseCode}').");

                // The observer has already heard about the failure. The code then chooses the
                // exception: already owned becomes PurchaseAlreadyOwnedException, and any code not
                // listed becomes PurchaseResponseException carrying the result.
                switch (result.BillingResult.ResponseCode) {
                    case BillingResponseCode.UserCanceled:
                        throw new PurchaseCanceledException("Purchase cancelled by user", result);
                    case BillingResponseCode.ItemAlreadyOwned:
                        throw new PurchaseAlreadyOwnedException("Purchase already owned by user", result);
                    default:
                        throw new PurchaseResponseException(
                            $"Purchase failed for sku '{sku}' with code '{result.BillingResult.ResponseCode}'",
                            result);
                }
            }
            // Completion is reported before the purchase list is checked, so the observer can hear
            // of a completion even when this method then throws for a null or non-single list.
            _purchaseObserver.OnPurchaseCompleted(result.BillingResult.DebugMessage);

            var purchases = result.PurchaseList;

            if (purchases == null) {
                throw new BillingException("Purchases list is null");
            }

            // For example, a result holding two purchases throws with the message "Purchase count
            // == 2 != 1"; an empty list throws the same way with 0.
            if (purchases.Count != 1) {
                throw new BillingException(
                    $"Purchase count == {purchases.Count} != 1");
            }

            return purchases[0];
        }

        public async Task<BillingResponseCode> AcknowledgePurchase(string purchaseToken)
        {
            if (string.IsNullOrEmpty(purchaseToken)) {
                throw new BillingException("purchaseToken is null or empty string.");
            }

            var result = await _service.AcknowledgePurchase(purchaseToken).ConfigureAwait(false);
            return result.ResponseCode;
        }

        public async Task<BillingResponseCode> ConsumePurchase(string purchaseToken)
        {
            if (string.IsNullOrEmpty(purchaseToken)) {
                throw new BillingException("purchaseToken is null or empty string.");
            }

            var result = await _service.ConsumePurchase(purchaseToken).ConfigureAwait(false);

            // A mismatched token is only logged; the response code is still returned as if it
            // matched.
            if (result.PurchaseToken != purchaseToken) {
                Log.Warn("Something went wrong purchase token for consumed product does not match request " +
                    purchaseToken + " != " + result.PurchaseToken);
            }

            return result.BillingResult.ResponseCode;
        }

        public async Task<Purchase> FindPurchase(string productId, ItemType type)
        {
            // Searches with recovery set to false and returns the first purchase whose Sku equals
            // the id, or null when none matches.
            var purchases = await GetPurchases(type, false).ConfigureAwait(false);

            for (var i = 0; i < purchases.Count; i++)
                if (purchases[i].Sku == productId) {
                    return purchases[i];
                }
            return null;
        }

        public async Task<IList<Purchase>> GetPurchases(ItemType type, bool recovery)
        {
            Log.Debug($"QueryPurchases with type = '{type}'.");

            var billingFlowResult = await _service.QueryPurchases(type).ConfigureAwait(false);

            if (billingFlowResult.IsOk()) {
                _purchaseObserver.OnGetPurchasesCompleted(billingFlowResult.BillingResult.DebugMessage, recovery);
            } else {
                _purchaseObserver.OnGetPurchasesFailed($"Could not query purchases type = {type}, responseCode = {billingFlowResult.BillingResult.ResponseCode}", recovery);
            }
            
            // A failed query also yields an empty list here, so callers can tell failure from no
            // purchases only through the observer callbacks.
            return billingFlowResult.PurchaseList ?? new List<Purchase>();
        }

        public async Task<SkuDetails> GetSkuDetail(string productId, ItemType type)
        {
            // A cache hit needs no network call; on a miss only this one id is queried, and the
            // results are cached for later calls.
            var detail = Inventory.GetSkuDetails(productId, type);
            if (detail == null) {
                var details = await GetAndCacheSkuDetails(new[] {productId}, type).ConfigureAwait(false);
                // If the query returns no details, the method returns null rather than throwing.
                if (details.Count > 0) {
                    detail = details[0];
                }
            }
            return detail;
        }

        public void Dispose()
        {
            _service.Dispose();
        }

        private async Task<IList<SkuDetails>> GetSkuDetails(IList<string> skus, ItemType type)
        {
            // Null and empty lists are rejected before any service call; GetSkuDetail always
            // passes exactly one id.
            if (skus == null) {
                throw new BillingException("SKUs list should not be null.");
            }

            if (skus.Count == 0) {
                throw new BillingException("SKUs list should not be empty.");
            }

            QuerySkuDetailsResult skuDetailsResult;
            try {
                skuDetailsResult = await _service.QuerySkuDetails(skus, type).ConfigureAwait(false);
            } catch (Exception e) {
                // Connection and query failures are wrapped so callers see a BillingException.
                throw new BillingException("Request failed.", e);
            }

            Log.Debug("Got skuDetailsResult = " + skuDetailsResult.Result.DebugMessage);

            // A missing detail list becomes an empty list, which callers treat as product not
            // found.
            return skuDetailsResult.SkuDetails ?? new List<SkuDetails>();
        }

        private async Task<IList<SkuDetails>> GetAndCacheSkuDetails(IList<string> skus, ItemType type)
        {
            IList<SkuDetails> result = await GetSkuDetails(skus, type).ConfigureAwait(false);
            foreach (var skuDetails in result)
            {
                // Each returned detail is cached under the same item type that was queried.
                Inventory.SetSkuDetails(skuDetails, type);
            }
            return result;
        }
    }
}
